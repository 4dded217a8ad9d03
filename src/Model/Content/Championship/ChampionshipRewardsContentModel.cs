/*
 * Converts each reward entry of a championship rewards message into a place-range reward model.
 * The message order is kept, and every reward is resolved through the same shared dictionary.
 */
using Assets.Code.Model.Proto.Content;
using System.Collections.Generic;
using Assets.Code.Model.Content.Reward;

namespace Assets.Code.Model.Content.Championship
{
    public class ChampionshipRewardsContentModel
    {
        public ICollection<ChampionshipRewardContentModel> Rewards { get; }

        public ChampionshipRewardsContentModel(IDictionary<string, RewardContentModel> rewards,
            ChampionshipRewardsMsg msg)
        {
            Rewards = msg.rewards.ConvertAll(reward => new ChampionshipRewardContentModel(rewards, reward));
        }
    }
}
