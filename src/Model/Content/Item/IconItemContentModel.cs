/*
 * Holds an item's small and large icon entries on top of its id and translation id. Constructors
 * take either raw message entries, converted through AssetBundleEntryModel.Create, or ready
 * models. The id-only constructor leaves both icons null until a subclass calls Setup.
 */
using Assets.Code.Model.Proto.Content;
using UnityEngine;

namespace Assets.Code.Model.Content.Item
{
    public class IconItemContentModel : TranslatableItemContentModel
    {
        public IconItemContentModel(string id, string translationId, AssetBundleEntryMsg smallIcon, AssetBundleEntryMsg largeIcon) : base(id, translationId)
        {
            Setup(AssetBundleEntryModel.Create(smallIcon), AssetBundleEntryModel.Create(largeIcon));
        }

        public IconItemContentModel(string id, string translationId, AssetBundleEntryModel smallIcon, AssetBundleEntryModel largeIcon) : base(id, translationId)
        {
            Setup(smallIcon, largeIcon);
        }

        public IconItemContentModel(string id, string translationId) : base(id, translationId) { }

        public AssetBundleEntryModel SmallIcon { get; private set; }
        public AssetBundleEntryModel LargeIcon { get; private set; }
        /// <summary>
        /// Defaults to the large icon; subclasses may override it to show a different entry in
        /// packs.
        /// </summary>
        public virtual AssetBundleEntryModel PackIcon { get { return LargeIcon; } }

        protected void Setup(AssetBundleEntryModel smallIcon, AssetBundleEntryModel largeIcon)
        {
            SmallIcon = smallIcon;
            LargeIcon = largeIcon;
        }
    }
}
