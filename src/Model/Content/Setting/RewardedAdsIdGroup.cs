using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Setting
{
    /// <summary>
    /// The ids of the rewarded ads that particular places of the game show.
    /// </summary>
    public class RewardedAdsIdGroup
    {
        public RewardedAdsIdGroup(SettingsMsg msg)
        {
            RewardedAdsShopPackAdId = msg.rewardedAdsShopPackAdId;
        }

        public string RewardedAdsShopPackAdId { get; }
    }
}
