using System.Collections.Generic;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model
{
    /// <summary>
    /// Where an asset comes from: an asset in an asset bundle, or a path in the bundled resources.
    /// Content may name an entry by the id of a template (the content's asset bundle entry table)
    /// instead of giving the bundle and asset itself.
    /// </summary>
    public class AssetBundleEntryModel
    {
        private static IDictionary<string, AssetBundleEntryModel> templates = new Dictionary<string, AssetBundleEntryModel>();

        private AssetBundleEntryModel(string bundleName, string assetName, string resourcePath)
        {
            BundleName = bundleName;
            AssetName = assetName;
            ResourcePath = resourcePath;
        }

        public string BundleName { get; }

        public string AssetName { get; }

        /// <summary>
        /// Path under the bundled resources; null for an entry in an asset bundle.
        /// </summary>
        public string ResourcePath { get; }

        public bool IsFromResources
        {
            get { return ResourcePath != null; }
        }

        /// <summary>
        /// Replaces the templates that later entries may refer to by id.
        /// </summary>
        public static void SetupTemplates(IDictionary<string, AssetBundleEntryModel> entries)
        {
            templates = entries;
        }

        /// <summary>
        /// Null for a missing message. A message that gives neither bundle nor asset takes the
        /// template with its id, when there is one.
        /// </summary>
        public static AssetBundleEntryModel Create(AssetBundleEntryMsg msg)
        {
            if (msg == null)
            {
                return null;
            }

            AssetBundleEntryModel template;
            if (!msg.bundleNameSpecified && !msg.referenceSpecified && templates.TryGetValue(msg.id, out template))
            {
                return template;
            }

            return Create(msg.bundleName, msg.reference);
        }

        public static AssetBundleEntryModel Create(string bundleName, string assetName)
        {
            return new AssetBundleEntryModel(bundleName, assetName, null);
        }

        /// <summary>
        /// "boosters/icons/small/standard_booster/Icon" is the asset "Icon" of the bundle
        /// "boosters/icons/small/standard_booster".
        /// </summary>
        public static AssetBundleEntryModel CreateFromAssetBundlePath(string path)
        {
            int index = path.LastIndexOf('/');
            return Create(path.Substring(0, index), path.Substring(index + 1));
        }

        public static AssetBundleEntryModel CreateFromResource(string path)
        {
            int index = path.LastIndexOf('/');
            return new AssetBundleEntryModel(null, path.Substring(index + 1), path);
        }

        public override string ToString()
        {
            return IsFromResources ? ResourcePath : BundleName + "/" + AssetName;
        }
    }
}
