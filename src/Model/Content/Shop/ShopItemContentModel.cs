using System.Collections.Generic;
using Assets.Code.Enums;
using Assets.Code.Model.Content.Item;
using Assets.Code.Model.Content.Price;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Shop
{
    /// <summary>
    /// Something the shop sells for in-game currency: a reward at a price.
    /// </summary>
    public abstract class ShopItemContentModel : TranslatableItemContentModel
    {
        protected ShopItemContentModel(string id, string translationId, string rewardId, PriceModelMsg price, int order,
            IDictionary<string, RewardContentModel> rewards) : base(id, translationId)
        {
            // The reward id must name a built reward.
            Reward = rewards[rewardId];
            Price = price != null ? new PriceContentModel(price) : null;
            Order = order;
        }

        public RewardContentModel Reward { get; }

        public PriceContentModel Price { get; }

        public int Order { get; }

        public ShopItemType ShopItemType { get; set; }
    }
}
