using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class DuelRankingReply
	{
		[ProtoMember(1)] public List<DuelRankingEntry> entries { get; } = new List<DuelRankingEntry>();
		[ProtoMember(2)] public DuelRankingEntry player;
		/// <summary>
		/// previousLeague reuses DuelRankingEntry. player is a single entry and stays null when tag
		/// 2 is absent.
		/// </summary>
		[ProtoMember(3)] public List<DuelRankingEntry> previousLeague { get; } = new List<DuelRankingEntry>();
		[ProtoMember(4)] public int timeToEnd;
	}
}
