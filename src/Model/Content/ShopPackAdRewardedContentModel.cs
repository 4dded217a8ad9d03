/*
 * A rewarded ad placement shown as a shop pack. It needs the rewardId, translationId and shopOrder
 * parameters and resolves the reward by id.
 */
using System.Collections.Generic;
using Assets.Code.Enums;
using Assets.Code.Managers;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content
{
    public class ShopPackAdRewardedContentModel : RewardedAdContentModel
    {
        public RewardContentModel Reward { get; }

        public AssetBundleEntryModel LargeIcon { get; }

        public string TranslationId { get; }

        public ShopItemType ShopItemType { get; }

        public int ShopOrder { get; }

        public ShopPackAdRewardedContentModel(RewardedAdsManager manager, RewardedAdMsg msg, IDictionary<string, RewardContentModel> rewards) : base(manager, msg)
        {
            Reward = rewards[parameters["rewardId"]];
            LargeIcon = AssetBundleEntryModel.Create(msg.largeIcon);
            TranslationId = parameters["translationId"];
            // Fixed to SOFT_CURRENCY for every pack of this kind.
            ShopItemType = ShopItemType.SOFT_CURRENCY;
            // shopOrder must parse as an integer, otherwise int.Parse throws FormatException.
            ShopOrder = int.Parse(parameters["shopOrder"]);
        }
    }
}
