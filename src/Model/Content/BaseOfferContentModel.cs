/*
 * Defines the common shape of purchasable shop offers. An abstract base exposes the identity, the
 * shop prefab path, the reward, the value multiplier and the prices. Subclasses call Setup from
 * their constructor to fill the identity fields and override the abstract members to supply the
 * rest. A small value type turns two raw multiplier numbers into one typed value.
 */
using Assets.Code.Model.Content.Price;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Utils;

namespace Assets.Code.Model.Content
{
    public class OfferValueMultiplier
    {
        public OfferValueMultiplierType Type { get; }

        public float Value { get; }

        /// <summary>
        /// Only an exact zero counts as absent, and the multiplier wins over the percent: (0, 25)
        /// gives Percent 25, both (2, 0) and (2, 25) give MultiplyValue 2, and (0, 0) gives None
        /// with Value 0.
        /// </summary>
        public OfferValueMultiplier(float multiplierValue, float percentValue)
        {
            var multiplyIsNone = multiplierValue.Equals(0.0F);
            var percentIsNone = percentValue.Equals(0.0F);
            if (multiplyIsNone && percentIsNone)
            {
                Type = OfferValueMultiplierType.None;
            }else if (multiplyIsNone)
            {
                Type = OfferValueMultiplierType.Percent;
                Value = percentValue;
            }
            else
            {
                Type = OfferValueMultiplierType.MultiplyValue;
                Value = multiplierValue;
            }
        }
    }

    public abstract class BaseOfferContentModel : BaseUpdatableModel
    {
        public string Id { get; private set; }

        public string ShopPrefabPath { get; private set; }

        public abstract RewardContentModel Reward { get; }

        public abstract OfferValueMultiplier ValueMultiplier { get; }

        public abstract InAppPriceModel InAppPrice { get; }

        public abstract bool UseInAppPrice { get; }

        public abstract PriceContentModel Price { get; }

        public abstract string ShopTitle { get; }

        protected void Setup(string id, string prefabPath)
        {
            Id = id;
            ShopPrefabPath = prefabPath;
        }
    }
}
