using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.ClaimableRewards
{
    /// <summary>
    /// A reward the server has given the player, waiting to be shown and claimed.
    /// </summary>
    public class ClaimableRewardModel
    {
        public ClaimableRewardModel(RewardInfo info, ContentModel content)
        {
            // A reward given without a content reward id is empty.
            Reward = string.IsNullOrEmpty(info.rewardId) ? new RewardContentModel() : content.GetReward(info.rewardId);
            SC = info.sc;
            // The timed booster the reward gives, if any.
            TimedBooster = string.IsNullOrEmpty(info.timedBoosterId) ? null : content.GetTimedBooster(info.timedBoosterId);
        }

        public RewardContentModel Reward { get; }

        /// <summary>
        /// The soft currency the reward gives.
        /// </summary>
        public int SC { get; }

        public TimedBoosterContentModel TimedBooster { get; }
    }
}
