/*
 * Presents an offer pack as a shop offer. It delegates the reward, value multiplier and prices to
 * the shop bundle it references. It keeps its own popup texts, icons, window prefab and shop
 * title.
 */
using System.Collections.Generic;
using Assets.Code.Model.Content.Price;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content
{
    public class OfferPackContentModel : BaseOfferContentModel
    {
        public string PopupTitleTranslationId { get; }

        public string PopupDescriptionTranslationId { get; }

        public override RewardContentModel Reward => bundle.Reward;

        public override OfferValueMultiplier ValueMultiplier => bundle.ValueMultiplier;

        public AssetBundleEntryModel MainscreenIcon { get; }

        public string OfferPackWindowPrefabPath { get; }

        public override InAppPriceModel InAppPrice => bundle.InAppPrice;

        public override bool UseInAppPrice => bundle.UseInAppPrice;

        public override PriceContentModel Price => bundle.Price;

        /// <summary>
        /// The title comes from the pack's own message, not from the bundle's title.
        /// </summary>
        public override string ShopTitle => shopTitle;

        private readonly ShopBundleContentModel bundle;
        private readonly string shopTitle;

        public OfferPackContentModel(OfferPackMsg msg, IDictionary<string, ShopBundleContentModel> bundles)
        {
            // Fills the inherited Id and ShopPrefabPath from the pack message.
            Setup(msg.id, msg.shopModel);
            // bundleId must be a key of the bundles built beforehand, otherwise
            // KeyNotFoundException is thrown.
            bundle = bundles[msg.bundleId];
            MainscreenIcon = AssetBundleEntryModel.Create(msg.mainscreenIconAssetBundleEntry);
            OfferPackWindowPrefabPath = msg.offerPackWindowModel;
            PopupDescriptionTranslationId = msg.popupDescriptionTranslationId;
            PopupTitleTranslationId = msg.popupTitleTranslationId;
            shopTitle = msg.shopTitleTranslationId;
        }
    }
}
