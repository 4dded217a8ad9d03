using Assets.Code.Model.Content.Shop;

namespace Assets.Code.Model.Content.Price
{
    /// <summary>
    /// An in-app pack of content together with the store's item for it, which holds the price.
    /// </summary>
    public class InAppPurchaseContentItemModel
    {
        private readonly InAppPurchaseShopItemContentModel content;
        private readonly Managers.InAppPurchase.Models.Item item;

        public InAppPurchaseContentItemModel(InAppPurchaseShopItemContentModel content, Managers.InAppPurchase.Models.Item item)
        {
            this.content = content;
            this.item = item;
        }

        public string TranslationId
        {
            get { return content.TranslationId; }
        }

        /// <summary>
        /// The store's price text; empty when the store has no item for the pack.
        /// </summary>
        public string LocalizedPrice
        {
            get { return item != null ? item.LocalizedPrice : ""; }
        }
    }
}
