/*
 * Builds price models from two message shapes and groups them by resource type. PriceContentModel
 * keeps at most one SinglePriceContentModel per resource and offers a default price plus an
 * optional hard-currency alternative to a soft-currency default.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.Content.Item;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;

namespace Assets.Code.Model.Content.Price
{
    public class PriceContentModel
    {
        /// <summary>
        /// Sorted by ResourceType, so iteration follows the enum's order, not the message order;
        /// Add throws ArgumentException on a second price for the same resource.
        /// </summary>
        private SortedDictionary<ResourceType, SinglePriceContentModel> prices = new SortedDictionary<ResourceType, SinglePriceContentModel>();

        public PriceContentModel(PriceModelMsg priceModelMsg)
        {
            foreach (SinglePriceModelMsg priceModel in priceModelMsg.prices)
            {
                SinglePriceContentModel price = new SinglePriceContentModel(priceModel);
                prices.Add(price.ResourceType, price);
            }
        }

        public PriceContentModel(SinglePriceContentModel singlePrice)
        {
            prices.Add(singlePrice.ResourceType, singlePrice);
        }

        public PriceContentModel(Assets.Code.Model.Proto.Price price)
        {
            foreach (SinglePrice item in price.prices)
            {
                SinglePriceContentModel singlePrice = new SinglePriceContentModel(item);
                prices.Add(singlePrice.ResourceType, singlePrice);
            }
        }

        public SinglePriceContentModel DefaultPrice
        {
            // Takes the entry with the lowest ResourceType key and throws
            // InvalidOperationException when no prices were added.
            get { return prices.First().Value; }
        }

        public SinglePriceContentModel AlternativePrice
        {
            // Only a soft-currency default gets an alternative, and only if a hard-currency entry
            // exists; otherwise the result is null.
            get
            {
                if (DefaultPrice.ResourceType != ResourceType.SOFT_CURRENCY)
                {
                    return null;
                }
                return GetPrice(ResourceType.HARD_CURRENCY);
            }
        }

        public bool HasAlternativePrice
        {
            get { return AlternativePrice != null; }
        }

        /// <summary>
        /// Returns null instead of throwing when the resource has no price.
        /// </summary>
        public SinglePriceContentModel GetPrice(ResourceType resourceType)
        {
            SinglePriceContentModel price = null;
            prices.TryGetValue(resourceType, out price);
            return price;
        }
    }

    public class SinglePriceContentModel : ItemContentModel
    {
        public SinglePriceContentModel(ResourceType resourceType, int price) : base("")
        {
            ResourceType = resourceType;
            Price = price;
        }

        public SinglePriceContentModel(SinglePriceModelMsg singlePrice) : base(singlePrice.id)
        {
            ResourceType = singlePrice.resource.ToContentModel();
            Price = singlePrice.price;
        }

        public SinglePriceContentModel(SinglePrice singlePrice) : base(singlePrice.id)
        {
            ResourceType = singlePrice.resource.ToContentModel();
            Price = singlePrice.price;
        }

        /// <summary>
        /// Returns a new price with the same resource and an empty id, leaving this one unchanged;
        /// for example 50 times 3 gives 150.
        /// </summary>
        public SinglePriceContentModel Multiple(int multiplier)
        {
            return new SinglePriceContentModel(ResourceType, Price * multiplier);
        }

        public ResourceType ResourceType { get; private set; }
        public int Price { get; private set; }
    }
}
