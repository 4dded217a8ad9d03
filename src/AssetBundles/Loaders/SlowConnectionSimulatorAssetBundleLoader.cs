/*
 * Delays the delivery of loaded bundles to simulate a slow connection. SetData supplies delay
 * ranges per name pattern. While simulation is enabled, each request is cloned with a listener.
 * The finished bundle is held in a list with a random delay, and Update counts that delay down
 * before notifying the caller's original request. The loader marks itself ready once the manifest
 * has loaded.
 */
using Assets.Code.AssetBundles.Core;
using Assets.Code.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Assets.Code.AssetBundles.Loaders {
    /// <summary>
    /// Settings entry: a regular expression matched against the bundle name, plus a delay range in
    /// seconds.
    /// </summary>
    [System.Serializable]
    public class SlowConnectionData {
        public string regex;
        public float minDelayTime;
        public float maxDelayTime;
    }

    public class SlowConnectionSimulatorBundleLoader : AssetBundleLoader {
        private class DelayData {
            public Regex regex;
            public float minDelayTime;
            public float maxDelayTime;
        }

        private class LoadedData {
            public LoadRequest request;
            public float timeToFire;
            public AssetBundle assetBundle;
        }

        private bool simulationEnabled;
        private List<DelayData> delayData = new List<DelayData>();
        private Dictionary<LoadRequest, LoadRequest> loadRequestMap = new Dictionary<LoadRequest, LoadRequest>();
        private List<LoadedData> loaded = new List<LoadedData>();

        protected override void OnManifestLoaded() {
            base.OnManifestLoaded();
            NotifyInitialized();
        }

        public void SetEnabled(bool enabled) {
            simulationEnabled = enabled;
        }

        public void SetData(IEnumerable<SlowConnectionData> data) {
            delayData.Clear();
            // Patterns are compiled here, so an invalid expression makes SetData throw.
            delayData.AddRange(data.Select(d => new DelayData {
                minDelayTime = d.minDelayTime,
                maxDelayTime = d.maxDelayTime,
                regex = new Regex(d.regex),
            }));
        }

        public override void Load(LoadRequest loadRequest) {
            base.Load(loadRequest);

            if (simulationEnabled) {
                // The clone lets OnLoadFinished intercept the result, and the map leads back to
                // the original request.
                var cloneRequest = loadRequest.WithListener(OnLoadFinished);
                loadRequestMap.Add(cloneRequest, loadRequest);
                SendRequestToPipeline(cloneRequest);
                return;
            }

            SendRequestToPipeline(loadRequest);
        }

        public override void Unload(string bundleName) {
            loaded.RemoveAll(b => b.request.BundleName == bundleName);
            // Drops delayed deliveries and in-flight mappings for the name before the unload moves
            // on down the pipeline.
            var loadRequestCopy = loadRequestMap.Keys.FirstOrDefault(b => b.BundleName == bundleName);
            if (loadRequestCopy != null) {
                loadRequestMap.Remove(loadRequestCopy);
            }
            base.Unload(bundleName);
        }

        private void Update() {
            // While the simulation is disabled, held entries are neither counted down nor
            // delivered.
            if (!simulationEnabled) {
                return;
            }
            loaded.ForEach(l => l.timeToFire -= Time.unscaledDeltaTime);
            // Entries are notified first and then removed using the same test, so each one fires
            // only once.
            loaded.Where(l => l.timeToFire <= 0).ForEach(l => l.request.NotifyFinished(l.assetBundle));
            loaded.RemoveAll(l => l.timeToFire <= 0);
        }

        private void OnLoadFinished(AssetBundle bundle, LoadRequest request) {
            var originalRequest = loadRequestMap[request];
            loadRequestMap.Remove(request);
            loaded.Add(new LoadedData {
                request = originalRequest,
                timeToFire = GetDelayTime(originalRequest.BundleName),
                assetBundle = bundle,
            });
        }

        private float GetDelayTime(string bundleName) {
            // The first rule whose pattern matches is used. With no match the delay is zero, and
            // the bundle is delivered on the next Update.
            var data = delayData.FirstOrDefault(d => d.regex.IsMatch(bundleName));
            if (data == null) {
                return 0;
            }
            // The float overload of Random.Range picks a value between min and max, both
            // inclusive.
            return UnityEngine.Random.Range(data.minDelayTime, data.maxDelayTime);
        }
    }
}
