using System.Collections;
using UnityEngine;

namespace Assets.Code.AssetBundles.Core {
    /// <summary>
    /// The last stage: loads the bundle from the request's URL (a file or http) and answers the request, or
    /// sends the error back up the pipeline.
    /// </summary>
    public class DownloadAssetBundleLoader : AssetBundleLoader {
        private void Awake() {
            NotifyInitialized();
        }

        public override void Load(LoadRequest loadRequest) {
            base.Load(loadRequest);
            StartCoroutine(Download(loadRequest));
        }

        private IEnumerator Download(LoadRequest loadRequest) {
            var www = new WWW(loadRequest.Url);
            yield return www;

            var bundle = string.IsNullOrEmpty(www.error) ? www.assetBundle : null;
            if (bundle == null) {
                var error = string.IsNullOrEmpty(www.error) ? "not an asset bundle" : www.error;
                Log(LogType.Error, loadRequest.BundleName, error + ", url = " + loadRequest.Url);
                OnError(loadRequest.BundleName, error);
                yield break;
            }
            loadRequest.NotifyFinished(bundle);
        }
    }
}
