using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClanEventGoalProgressInfo
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public double score;
		[ProtoMember(3)] public double myScore;
		[ProtoMember(4)] public int clanContribution;
		[ProtoMember(5)] public int myContribution;
		/// <summary>
		/// A nullable backing field lets an absent limit differ from an explicit 0; the getter
		/// still returns 0 for absent.
		/// </summary>
		private int? _limit;
		[ProtoMember(6)] public int limit { get { return _limit ?? default(int); } set { _limit = value; } }
		/// <summary>
		/// protobuf-net reads this flag to decide whether to write tag 6; setting it false clears
		/// the value, setting it true does nothing.
		/// </summary>
		public bool limitSpecified { get { return _limit != null; } set { if (!value) _limit = null; } }
		private int? _memberLimit;
		[ProtoMember(7)] public int memberLimit { get { return _memberLimit ?? default(int); } set { _memberLimit = value; } }
		/// <summary>
		/// Same presence rule as limitSpecified, applied to memberLimit on tag 7.
		/// </summary>
		public bool memberLimitSpecified { get { return _memberLimit != null; } set { if (!value) _memberLimit = null; } }
		[ProtoMember(8)] public List<ClanEventPlayerRankingEntry> clanRanking { get; } = new List<ClanEventPlayerRankingEntry>();
	}
}
