using Assets.Code.Model.Content.Item;

namespace Assets.Code.Model.Item
{
    /// <summary>
    /// Wraps an icon-bearing content item; both icon getters read straight through to it, with no
    /// caching.
    /// </summary>
    public class IconContentItemModel<T> : TranslatableContentItemModel<T> where T : IconItemContentModel
    {
        public IconContentItemModel(T contentItem) : base(contentItem)
        {
        }

        public AssetBundleEntryModel SmallIcon
        {
            get { return contentItem.SmallIcon; }
        }

        public AssetBundleEntryModel LargeIcon
        {
            get { return contentItem.LargeIcon; }
        }
    }
}
