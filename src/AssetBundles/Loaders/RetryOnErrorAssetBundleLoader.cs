/*
 * Retries failed bundle loads after a fixed delay. Load remembers the latest request for each
 * invariant name, and OnError starts a countdown. Update resends the remembered request when the
 * countdown runs out. Unload and OnKill drop both records, so no retry follows.
 */
using Assets.Code.AssetBundles.Core;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Code.AssetBundles.Loaders {
    public class RetryOnErrorAssetBundleLoader : AssetBundleLoader {
        private float timeToRetry;
        private readonly Dictionary<string, LoadRequest> bundleNameToRequest = new Dictionary<string, LoadRequest>();
        private readonly Dictionary<string, float> toRetry = new Dictionary<string, float>();

        public void SetTimeToRetry(float time) {
            timeToRetry = time;
            NotifyInitialized();
        }

        public override void Load(LoadRequest loadRequest) {
            base.Load(loadRequest);
            bundleNameToRequest[GetInvariantBundleName(loadRequest.BundleName)] = loadRequest;
            SendRequestToPipeline(loadRequest);
        }

        public override void Unload(string bundleName) {
            base.Unload(bundleName);

            var invariantBundleName = GetInvariantBundleName(bundleName);
            if (bundleNameToRequest.ContainsKey(invariantBundleName)) {
                bundleNameToRequest.Remove(invariantBundleName);
            }
            if (toRetry.ContainsKey(invariantBundleName)) {
                toRetry.Remove(invariantBundleName);
            }
        }

        public override void OnError(string bundleName, string error) {
            base.OnError(bundleName, error);
            var invariantBundleName = GetInvariantBundleName(bundleName);
            // A repeated error restarts the countdown from timeToRetry instead of adding a second
            // one.
            toRetry[invariantBundleName] = timeToRetry;
        }

        public override void OnKill() {
            base.OnKill();
            bundleNameToRequest.Clear();
            toRetry.Clear();
        }

        private void Update() {
            if (toRetry.Count == 0) {
                return;
            }

            var toRetryThisFrame = new List<string>();

            // Keys are copied to a list so entries can be removed during the loop. Unscaled time
            // keeps retries running even when the time scale is zero. Example: with timeToRetry 2
            // and 0.5 s frames, the retry happens on the fourth frame.
            toRetry.Keys.ToList().ForEach(key => {
                toRetry[key] -= Time.unscaledDeltaTime;
                if (toRetry[key] <= 0) {
                    toRetryThisFrame.Add(key);
                    toRetry.Remove(key);
                }
            });
            toRetryThisFrame.ForEach(DoRetry);
        }

        private void DoRetry(string bundleName) {
            LoadRequest retryRequest;
            // Falls back to a new request for the name when none was remembered.
            SendRequestToPipeline(bundleNameToRequest.TryGetValue(bundleName, out retryRequest) ? retryRequest : new LoadRequest(bundleName));
        }
    }
}
