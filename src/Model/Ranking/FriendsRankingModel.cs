using System.Collections.Generic;
using Assets.Code.Model.Content;
using Assets.Code.Model.Duels;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Ranking
{
	/// <summary>
	/// The duel ranking of the player's friends, with the player's own row.
	/// </summary>
	public class FriendsRankingModel
	{
		public FriendsRankingModel(FriendsRankingReply reply, ContentModel content)
		{
			FriendsRanking = reply.entries.ConvertAll(e => new DuelRankingEntryModel(e, content));
			PlayerRankingPlace = reply.player == null ? null : new DuelRankingEntryModel(reply.player, content);
		}

		public List<DuelRankingEntryModel> FriendsRanking { get; }
		public DuelRankingEntryModel PlayerRankingPlace { get; }
	}
}
