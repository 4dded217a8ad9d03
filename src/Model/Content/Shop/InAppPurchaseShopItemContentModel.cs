using System.Collections.Generic;
using Assets.Code.Managers.InAppPurchase.Enums;
using Assets.Code.Model.Content.Item;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;

namespace Assets.Code.Model.Content.Shop
{
    /// <summary>
    /// A pack sold for real money through one store. A currency pack gives hard or soft currency.
    /// </summary>
    public class InAppPurchaseShopItemContentModel : TranslatableItemContentModel
    {
        public InAppPurchaseShopItemContentModel(InAppPurchasePackMsg msg, IDictionary<string, RewardContentModel> rewards)
            : base(msg.id, msg.translationId)
        {
            Store = msg.store.ToContentModel();
            IsCurrency = msg.isCurrency;
        }

        public Store Store { get; }

        public bool IsCurrency { get; }
    }
}
