using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClanEventInfo
	{
		[ProtoMember(1)] public string eventId = "";
		[ProtoMember(2)] public EventStatusEnumProto status;
		/// <summary>
		/// timeToStart and timeToEnd read 0 when absent, the same as a real zero.
		/// </summary>
		[ProtoMember(3)] public int timeToStart;
		[ProtoMember(4)] public int timeToEnd;
		[ProtoMember(5)] public long score;
		[ProtoMember(6)] public string assignedLeague = "";
		[ProtoMember(7)] public string rewardsLeague = "";
		/// <summary>
		/// playerInfos, membersRanking, intervalProgresses and bucketRanking are separate lists;
		/// nothing here keeps them in step.
		/// </summary>
		[ProtoMember(8)] public List<PlayerProfile> playerInfos { get; } = new List<PlayerProfile>();
		[ProtoMember(9)] public List<ClanEventPlayerEntryInfo> membersRanking { get; } = new List<ClanEventPlayerEntryInfo>();
		[ProtoMember(10)] public List<ClanEventIntervalInfo> intervalProgresses { get; } = new List<ClanEventIntervalInfo>();
		[ProtoMember(11)] public List<ClanEventRankingEntry> bucketRanking { get; } = new List<ClanEventRankingEntry>();
	}
}
