/*
 * Prepends the platform folder prefix chosen by SetPlatform to each request's URL before sending
 * it on; SetPlatform also marks the loader ready.
 */
using Assets.Code.AssetBundles.Core;
using Assets.Code.Utils;
using System.IO;
using UnityEngine;

namespace Assets.Code.AssetBundles.Loaders {
    public class PlatformAssetBundleLoader : AssetBundleLoader {
        private string prefix;

        public void SetPlatform(RuntimePlatform platform) {
            prefix = PlatformCapabilities.GetAssetBundlePlatformPrefix(platform);
            NotifyInitialized();
        }

        public override void Load(LoadRequest loadRequest) {
            base.Load(loadRequest);
            SendRequestToPipeline(loadRequest.WithUrl(Path.Combine(prefix, loadRequest.Url)));
        }
    }
}
