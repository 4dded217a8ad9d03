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
            RewardedAdsMainscreenAdId = msg.rewardedAdsMainscreenAdId;
            RewardedAdsTimedBoosterSpeedUpAdId = msg.rewardedAdsTimedBoosterSpeedUpAdId;
        }

        public string RewardedAdsShopPackAdId { get; }

        public string RewardedAdsMainscreenAdId { get; }

        public string RewardedAdsTimedBoosterSpeedUpAdId { get; }
    }
}
