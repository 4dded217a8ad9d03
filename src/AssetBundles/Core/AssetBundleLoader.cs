using UnityEngine;

namespace Assets.Code.AssetBundles.Core {
    /// <summary>
    /// A stage of the asset bundle pipeline. A stage takes a request in Load, does its part and hands it to the
    /// next stage with SendRequestToPipeline; the last stage loads the bundle and answers the request. Errors
    /// travel back up the pipeline, Unload and OnKill travel down it. A stage reports with NotifyInitialized
    /// when its setup is done; the pipeline takes requests once every stage has.
    /// </summary>
    public abstract class AssetBundleLoader : MonoBehaviour {
        public enum LogType {
            Control,
            Other,
            Error,
        }

        private AssetBundleLoader next;
        private AssetBundleLoader previous;

        public bool IsInitialized { get; private set; }

        protected AssetBundleManifest Manifest { get; private set; }

        public void SetNext(AssetBundleLoader loader) {
            next = loader;
            loader.previous = this;
        }

        public void SetManifest(AssetBundleManifest manifest) {
            Manifest = manifest;
            OnManifestLoaded();
        }

        public virtual void Load(LoadRequest loadRequest) {
            Log(LogType.Other, loadRequest.BundleName, "load " + loadRequest.Url);
        }

        public virtual void Unload(string bundleName) {
            if (next != null) {
                next.Unload(bundleName);
            }
        }

        public virtual void OnError(string bundleName, string error) {
            if (previous != null) {
                previous.OnError(bundleName, error);
            }
        }

        public virtual void OnKill() {
            if (next != null) {
                next.OnKill();
            }
        }

        /// <summary>
        /// Bundle names are matched without regard to case.
        /// </summary>
        public static string GetInvariantBundleName(string bundleName) {
            return bundleName.ToLowerInvariant();
        }

        protected virtual void OnManifestLoaded() {
            Log(LogType.Control, null, "manifest loaded");
        }

        protected void NotifyInitialized() {
            IsInitialized = true;
            Log(LogType.Control, null, "initialized");
        }

        protected void SendRequestToPipeline(LoadRequest loadRequest) {
            next.Load(loadRequest);
        }

        protected void LogFinishLoading(string bundleName) {
            Log(LogType.Other, bundleName, "finished loading");
        }

        protected void Log(LogType type, string bundleName, string message) {
            var line = "[" + GetType().Name + "] " + (bundleName == null ? "" : bundleName + ": ") + message;
            if (type == LogType.Error) {
                Debug.LogError(line);
            } else {
                Debug.Log(line);
            }
        }
    }
}
