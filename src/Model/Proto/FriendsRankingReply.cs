using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class FriendsRankingReply
	{
		/// <summary>
		/// Tags 1 and 2 match the entries and player fields of DuelRankingReply.
		/// </summary>
		[ProtoMember(1)] public List<DuelRankingEntry> entries { get; } = new List<DuelRankingEntry>();
		[ProtoMember(2)] public DuelRankingEntry player;
	}
}
