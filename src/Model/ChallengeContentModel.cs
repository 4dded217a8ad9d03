using Assets.Code.Model.Content;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model
{
    /// <summary>
    /// A challenge: the rewards for the places in it and the shop bundle offered with it.
    /// </summary>
    public class ChallengeContentModel
    {
        public ChallengeContentModel(ChallengeMsg msg, ChallengeRewardsContentModel rewards, ShopBundleContentModel shopBundle)
        {
            Id = msg.id;
            Rewards = rewards;
            ShopBundle = shopBundle;
        }

        public string Id { get; }

        public ChallengeRewardsContentModel Rewards { get; }

        public ShopBundleContentModel ShopBundle { get; }
    }
}
