/*
 * Extends the icon item with a third asset entry, AssetModel. It is built the same two ways as the
 * icons: from messages through AssetBundleEntryModel.Create, or from ready models.
 */
using Assets.Code.Model.Proto.Content;
using UnityEngine;

namespace Assets.Code.Model.Content.Item
{
    public class ModelItemContentModel : IconItemContentModel
    {
        public ModelItemContentModel(string id, string translationId, AssetBundleEntryMsg smallIcon, AssetBundleEntryMsg largeIcon, AssetBundleEntryMsg assetModel) : base(id, translationId, smallIcon, largeIcon)
        {
            Setup(AssetBundleEntryModel.Create(assetModel));
        }

        /// <summary>
        /// The asset model defaults to null, so callers can create an icon-only item through this
        /// overload.
        /// </summary>
        public ModelItemContentModel(string id, string translationId, AssetBundleEntryModel smallIcon, AssetBundleEntryModel largeIcon, AssetBundleEntryModel assetModel = null) : base(id, translationId, smallIcon, largeIcon)
        {
            Setup(assetModel);
        }

        public ModelItemContentModel(string id, string translationId) : base(id, translationId) { }

        public AssetBundleEntryModel AssetModel { get; private set; }

        /// <summary>
        /// Lets subclasses built with the id-only constructor fill the icons and model later; the
        /// two-argument call resolves to the inherited icon Setup.
        /// </summary>
        protected void Setup(AssetBundleEntryModel smallIcon, AssetBundleEntryModel largeIcon, AssetBundleEntryModel model)
        {
            Setup(smallIcon, largeIcon);
            Setup(model);
        }

        protected void Setup(AssetBundleEntryModel assetModel)
        {
            AssetModel = assetModel;
        }
    }
}
