using Assets.Code.Model.Content;

namespace Assets.Code.Model.Player
{
    /// <summary>
    /// A fishery as the player knows it.
    /// </summary>
    public class FisheryModel : BaseUpdatableModel
    {
        public FisheryModel(FisheryContentModel content)
        {
            Content = content;
        }

        public FisheryContentModel Content { get; }

        public string Id
        {
            get { return Content.Id; }
        }

        public string TranslationId
        {
            get { return Content.TranslationId; }
        }

        public AssetBundleEntryModel SmallIcon
        {
            get { return Content.SmallIcon; }
        }
    }
}
