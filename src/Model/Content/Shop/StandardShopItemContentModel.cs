using System.Collections.Generic;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Shop
{
    /// <summary>
    /// Keeps the id and translation id of a ShopItemMsg.
    /// </summary>
    public class StandardShopItemContentModel : ShopItemContentModel
    {
        public StandardShopItemContentModel(ShopItemMsg msg, IDictionary<string, RewardContentModel> rewards)
            : base(msg.id, msg.translationId)
        {
        }
    }
}
