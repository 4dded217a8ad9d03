/*
 * Maps one championship place range, MinPlace to MaxPlace, to a reward looked up by id in the
 * shared reward dictionary. A rewardId missing from that dictionary makes the indexer throw
 * KeyNotFoundException.
 */
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;
using System.Collections.Generic;

namespace Assets.Code.Model.Content.Championship
{
	public class ChampionshipRewardContentModel
	{
		public int MinPlace { get; }
		public int MaxPlace { get; }
		public RewardContentModel Reward { get; }

		public ChampionshipRewardContentModel(IDictionary<string, RewardContentModel> rewards,
			ChampionshipRewardMsg championshipRewardMsg)
		{
			MinPlace = championshipRewardMsg.minPlace;
			MaxPlace = championshipRewardMsg.maxPlace;
			Reward = rewards[championshipRewardMsg.rewardId];
		}
	}
}
