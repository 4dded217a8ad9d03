using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ShortEventRankingMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// rewards and clanRewards share one element type, so only tags 2 and 3 tell them apart on
		/// the wire. The three flags read as false when absent.
		/// </summary>
		[ProtoMember(2)] public List<ShortEventRankingRewardMsg> rewards { get; } = new List<ShortEventRankingRewardMsg>();
		[ProtoMember(3)] public List<ShortEventRankingRewardMsg> clanRewards { get; } = new List<ShortEventRankingRewardMsg>();
		[ProtoMember(4)] public bool showRanking;
		[ProtoMember(5)] public bool showRankingInClan;
		[ProtoMember(6)] public bool showClanRanking;
	}
}
