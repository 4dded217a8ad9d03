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
        }

        public RewardContentModel Reward { get; }
    }
}
