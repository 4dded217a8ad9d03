using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ClanEventMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string titleId = "";
		[ProtoMember(3)] public string zdescription = "";
		/// <summary>
		/// icon and thumbnail are messages that can be null independently.
		/// </summary>
		[ProtoMember(4)] public AssetBundleEntryMsg icon;
		[ProtoMember(5)] public AssetBundleEntryMsg thumbnail;
		[ProtoMember(6)] public int showPriority;
		[ProtoMember(7)] public int levelDifficulty;
		/// <summary>
		/// leagues keeps wire order; showPriority and levelDifficulty read 0 when absent.
		/// </summary>
		[ProtoMember(8)] public List<ClanEventLeagueMsg> leagues { get; } = new List<ClanEventLeagueMsg>();
	}
}
