using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ClanLureRequestsMsg
	{
		/// <summary>
		/// Nothing here blocks two entries with the same rarity.
		/// </summary>
		[ProtoMember(1)] public List<ClanLureRequestLimitMsg> limitsPerRarity { get; } = new List<ClanLureRequestLimitMsg>();
	}
}
