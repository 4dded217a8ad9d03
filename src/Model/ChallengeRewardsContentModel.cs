using System.Collections.Generic;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model
{
    /// <summary>
    /// The rewards of a challenge by the places reached. Nothing reads them, so they are not kept.
    /// </summary>
    public class ChallengeRewardsContentModel
    {
        public ChallengeRewardsContentModel(List<ChampionshipRewardMsg> rewardsMsg, IDictionary<string, RewardContentModel> rewards)
        {
        }
    }
}
