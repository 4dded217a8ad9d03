using System;
using System.Collections.Generic;
using Assets.Code.Model.Content.Item;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Shop
{
    /// <summary>
    /// A tab of the shop with its items in content order; categories sort by their order.
    /// </summary>
    public class ShopCategoryContentModel : TranslatableItemContentModel, IComparable<ShopCategoryContentModel>
    {
        public ShopCategoryContentModel(ShopCategoryMsg msg, IDictionary<string, ShopItemContentModel> shopItems)
            : base(msg.id, msg.translationId)
        {
            Order = msg.order;
            // Every item id must name a shop item.
            Items = msg.items.ConvertAll(id => shopItems[id]);
        }

        public int Order { get; }

        public List<ShopItemContentModel> Items { get; }

        public int CompareTo(ShopCategoryContentModel other)
        {
            return Order.CompareTo(other.Order);
        }
    }
}
