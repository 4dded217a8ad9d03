using System.Collections.Generic;
using Assets.Code.Model.Content.Championship;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model
{
    /// <summary>
    /// The rewards of a challenge by the places reached, in the order content gives them.
    /// </summary>
    public class ChallengeRewardsContentModel
    {
        public ChallengeRewardsContentModel(List<ChampionshipRewardMsg> rewardsMsg, IDictionary<string, RewardContentModel> rewards)
        {
            Rewards = rewardsMsg.ConvertAll(reward => new ChampionshipRewardContentModel(rewards, reward));
        }

        public List<ChampionshipRewardContentModel> Rewards { get; }
    }
}
