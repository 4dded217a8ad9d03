using Assets.Code.Model.ClaimableRewards;

namespace Assets.Code.Model.Reward
{
    /// <summary>
    /// The reward of a bought challenge bundle.
    /// </summary>
    public class ChallengeBundleRewardModel
    {
        public ChallengeBundleRewardModel(ClaimableRewardModel reward)
        {
            Reward = reward;
        }

        public ClaimableRewardModel Reward { get; }
    }
}
