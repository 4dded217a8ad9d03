using Assets.Code.Model.ClaimableRewards;

namespace Assets.Code.Model.Reward
{
    /// <summary>
    /// The reward the player received for the place reached in a challenge.
    /// </summary>
    public class ChallengeReceivedRewardModel
    {
        public ChallengeReceivedRewardModel(ClaimableRewardModel reward)
        {
            Reward = reward;
        }

        public ClaimableRewardModel Reward { get; }
    }
}
