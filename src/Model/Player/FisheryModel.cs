using Assets.Code.Model.Content;

namespace Assets.Code.Model.Player
{
    /// <summary>
    /// A fishery as the player knows it.
    /// </summary>
    public class FisheryModel : BaseUpdatableModel
    {
        private bool isUnlocked;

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

        /// <summary>
        /// The player's level that unlocks the fishery.
        /// </summary>
        public int MinimalLevel
        {
            get { return Content.MinimalLevel; }
        }

        public bool IsUnlocked
        {
            get { return isUnlocked; }
        }

        public void SetUnlocked(bool unlocked)
        {
            UpdateValue(ref isUnlocked, unlocked);
        }
    }
}
