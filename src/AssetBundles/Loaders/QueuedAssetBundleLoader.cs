/*
 * Caps how many bundle loads are in the pipeline at once and queues the rest in arrival order.
 * Each sent request is cloned with a listener, so a completion or an error frees a slot and starts
 * the next queued request. The clone-to-original map forwards the result to the caller's own
 * request.
 */
using Assets.Code.AssetBundles.Core;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Code.AssetBundles.Loaders {
    public class QueuedAssetBundleLoader : AssetBundleLoader {
        private float maxConcurrentLoadingBundles = 10;
        private int currentlyLoading;
        private readonly Queue<LoadRequest> queue = new Queue<LoadRequest>();
        private readonly Dictionary<LoadRequest, LoadRequest> cloneToOriginalRequest = new Dictionary<LoadRequest, LoadRequest>();

        public void SetMaxConcurrentLoadings(int max) {
            maxConcurrentLoadingBundles = max;
            NotifyInitialized();
        }

        public override void Load(LoadRequest loadRequest) {
            if (currentlyLoading < maxConcurrentLoadingBundles) {
                SendLoadRequest(loadRequest);
                return;
            }
            queue.Enqueue(loadRequest);
        }

        public override void OnKill() {
            // Only the waiting queue is cleared; the in-flight counter and the map are left as
            // they are.
            base.OnKill();
            queue.Clear();
        }

        public override void OnError(string bundleName, string error) {
            base.OnError(bundleName, error);
            // Errors carry only a name, so the first in-flight clone with that exact BundleName is
            // taken; First throws if none matches.
            var cloneRequest = cloneToOriginalRequest.First(pair => pair.Key.BundleName == bundleName).Key;
            cloneToOriginalRequest.Remove(cloneRequest);
            
            currentlyLoading--;
            TrySendNextRequest();
        }

        private void SendLoadRequest(LoadRequest loadRequest) {
            currentlyLoading++;

            var loadRequestClone = loadRequest.WithListener(OnBundleLoaded);
            cloneToOriginalRequest.Add(loadRequestClone, loadRequest);
            SendRequestToPipeline(loadRequestClone);
        }

        private void OnBundleLoaded(AssetBundle bundle, LoadRequest request) {
            currentlyLoading--;
            
            // The value looked up here is the caller's original request, and it receives the
            // bundle.
            var clonedRequest = cloneToOriginalRequest[request];
            cloneToOriginalRequest.Remove(request);

            clonedRequest.OnFinish(bundle, request);
            TrySendNextRequest();
        }

        private void TrySendNextRequest() {
            // Each freed slot starts at most one queued request.
            if (queue.Count > 0) {
                SendLoadRequest(queue.Dequeue());
            }
        }
    }
}
