/*
 * Prefixes each request's URL with a base URL given to SetUrl, which also marks the loader ready,
 * then passes the request down the pipeline.
 */
using Assets.Code.AssetBundles.Core;
using System.IO;

namespace Assets.Code.AssetBundles.Loaders {
    public class FromUrlAssetBundleLoader : AssetBundleLoader {
        private string url;

        public void SetUrl(string url) {
            this.url = url;
            NotifyInitialized();
        }

        public override void Load(LoadRequest loadRequest) {
            SendRequestToPipeline(loadRequest.WithUrl(Path.Combine(url, loadRequest.Url)));
        }
    }
}
