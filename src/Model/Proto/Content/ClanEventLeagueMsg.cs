using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ClanEventLeagueMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// intervals and clanRewards are independent lists, and neither is ever null.
		/// </summary>
		[ProtoMember(2)] public List<ClanEventIntervalMsg> intervals { get; } = new List<ClanEventIntervalMsg>();
		[ProtoMember(3)] public List<ClanRewardMsg> clanRewards { get; } = new List<ClanRewardMsg>();
	}
}
