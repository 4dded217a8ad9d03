/*
 * Builds a shop bundle offer from its message, resolving its reward and choosing between an in-app
 * price and an in-game price.
 */
using System.Collections.Generic;
using Assets.Code.Managers;
using Assets.Code.Model.Content.Price;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content
{
    public class ShopBundleContentModel : BaseOfferContentModel
    {
        private readonly RewardContentModel reward;
        private readonly OfferValueMultiplier valueMultiplier;
        private readonly InAppPriceModel inAppPrice;
        private readonly bool useInAppPrice;
        private readonly PriceContentModel price;
        private readonly string shopTitle;

        public ShopBundleContentModel(ShopBundleMsg msg, IDictionary<string, RewardContentModel> rewards, PaymentManager paymentManager)
        {
            Setup(msg.id, msg.shopModel);
            // Both raw numbers go to OfferValueMultiplier, where a non-zero multiplier overrides
            // the percent.
            valueMultiplier = new OfferValueMultiplier(msg.valueMultiplier, msg.valuePercent);
            // rewardId must be a key of rewards, otherwise KeyNotFoundException is thrown.
            reward = rewards[msg.rewardId];
            // A missing or empty in-app price list selects the in-game price, and then InAppPrice
            // stays null. In the other branch Price stays null, so callers must check
            // UseInAppPrice before reading either one.
            if (msg.price == null || msg.price.prices.Count == 0)
            {
                useInAppPrice = false;
                price = new PriceContentModel(msg.inGamePrice);
            }
            else
            {
                useInAppPrice = true;
                inAppPrice = new InAppPriceModel(paymentManager, msg.price);
            }
            shopTitle = msg.titleTranslationId;
        }

        public override OfferValueMultiplier ValueMultiplier => valueMultiplier;

        public override RewardContentModel Reward => reward;

        public override InAppPriceModel InAppPrice => inAppPrice;

        public override bool UseInAppPrice => useInAppPrice;

        public override PriceContentModel Price => price;

        public override string ShopTitle => shopTitle;
    }
}
