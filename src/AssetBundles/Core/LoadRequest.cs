using System;
using UnityEngine;

namespace Assets.Code.AssetBundles.Core {
    /// <summary>
    /// A request for one bundle as it goes down the pipeline. Stages never change a request: WithUrl and
    /// WithListener give copies. A copy made by WithUrl answers the listener of the request it was made from,
    /// passing the request that set the listener, so a stage finds the request it sent in its own tables.
    /// </summary>
    public class LoadRequest {
        private readonly LoadRequest listenerOwner;

        public LoadRequest(string bundleName) : this(bundleName, bundleName, null, null) {
        }

        public LoadRequest(string bundleName, Action<AssetBundle, LoadRequest> onFinish) : this(bundleName, bundleName, onFinish, null) {
        }

        private LoadRequest(string bundleName, string url, Action<AssetBundle, LoadRequest> onFinish, LoadRequest listenerOwner) {
            BundleName = bundleName;
            Url = url;
            OnFinish = onFinish;
            this.listenerOwner = listenerOwner;
        }

        public string BundleName { get; private set; }

        public string InvariantBundleName {
            get { return AssetBundleLoader.GetInvariantBundleName(BundleName); }
        }

        /// <summary>
        /// Where the bundle is loaded from; the bundle name until stages turn it into a full URL or path.
        /// </summary>
        public string Url { get; private set; }

        public Action<AssetBundle, LoadRequest> OnFinish { get; private set; }

        public LoadRequest WithUrl(string url) {
            return new LoadRequest(BundleName, url, OnFinish, listenerOwner ?? this);
        }

        public LoadRequest WithListener(Action<AssetBundle, LoadRequest> onFinish) {
            return new LoadRequest(BundleName, Url, onFinish, null);
        }

        public void NotifyFinished(AssetBundle bundle) {
            if (OnFinish != null) {
                OnFinish(bundle, listenerOwner ?? this);
            }
        }
    }
}
