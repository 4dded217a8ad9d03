using Assets.Code.Model.ClaimableRewards;

namespace Assets.Code.Model.Reward
{
    /// <summary>
    /// The reward of a bought in-app pack, shown under the pack's name.
    /// </summary>
    public class InAppPurchaseRewardModel
    {
        public InAppPurchaseRewardModel(string translationId, ClaimableRewardModel reward)
        {
            ItemTranslationId = translationId;
            Reward = reward;
        }

        public string ItemTranslationId { get; }

        public ClaimableRewardModel Reward { get; }
    }
}
