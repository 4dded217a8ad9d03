using Assets.Code.Enums;
using Assets.Code.Model.Content.Item;

namespace Assets.Code.Model.Content.Shop
{
    /// <summary>
    /// Something the shop sells for in-game currency. Nothing reads its reward, price or order, so it keeps none.
    /// </summary>
    public abstract class ShopItemContentModel : TranslatableItemContentModel
    {
        protected ShopItemContentModel(string id, string translationId) : base(id, translationId)
        {
        }

        public ShopItemType ShopItemType { get; set; }
    }
}
