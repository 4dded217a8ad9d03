using Assets.Code.Model.Content.Item.Booster;

namespace Assets.Code.Model
{
    /// <summary>
    /// What a booster's popup shows: the booster's name and icon, the params it opens with and, when it is for
    /// sale there, its shop item.
    /// </summary>
    public class BoosterPopupModel
    {
        public BoosterPopupModel(BoosterParamsContentModel boosterParams, string translationId, AssetBundleEntryModel icon, IShopItem shopItem)
        {
            BoosterParams = boosterParams;
            TranslationId = translationId;
            Icon = icon;
            ShopItem = shopItem;
        }

        public BoosterParamsContentModel BoosterParams { get; }

        public string TranslationId { get; }

        public AssetBundleEntryModel Icon { get; }

        public IShopItem ShopItem { get; }
    }
}
