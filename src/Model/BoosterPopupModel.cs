using Assets.Code.Model.Content.Item.Booster;

namespace Assets.Code.Model
{
    /// <summary>
    /// What a booster's popup shows: the params the booster opens with.
    /// </summary>
    public class BoosterPopupModel
    {
        public BoosterPopupModel(BoosterParamsContentModel boosterParams, string translationId, AssetBundleEntryModel icon, IShopItem shopItem)
        {
            BoosterParams = boosterParams;
        }

        public BoosterParamsContentModel BoosterParams { get; }
    }
}
