/*
 * Resolves asset bundle dependencies on top of the loading pipeline and keeps a reference count
 * for each loaded bundle. A load request is checked against bundles already loaded, then against
 * bundles still in flight. Otherwise loads start for the bundle and for any dependency not yet
 * fetched. A fetched bundle waits in loadingBundles until its own raw bundle and every
 * dependency's raw bundle are present. Update then moves it to loadedBundles and notifies its
 * waiting requests in the same frame. Unload and errors lower counts, and a loaded bundle whose
 * count reaches zero is unloaded along with its loaded objects.
 */
using Assets.Code.AssetBundles.Core;
using Assets.Code.Utils;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Code.AssetBundles.Loaders {
    public class DependencyResolverAssetBundleLoader : AssetBundleLoader {
        /// <summary>
        /// Entry for a bundle that is ready for use; referenceCount counts outstanding users, and
        /// Unload removes the bundle once the count is zero or below.
        /// </summary>
        private class LoadedAssetBundleData {
            public AssetBundle bundle;
            public int referenceCount;
        }

        /// <summary>
        /// Entry for a bundle in flight. bundle stays null until the pipeline delivers it, and
        /// requests collects every caller waiting for it. referenceCount only receives decrements
        /// from DecreaseReferenceCount, which are netted against the request count when the entry
        /// is moved.
        /// </summary>
        private class LoadingAssetBundleData {
            public string bundleName;
            public AssetBundle bundle;
            public List<string> dependencies;
            public int referenceCount;
            public readonly List<LoadRequest> requests = new List<LoadRequest>();
        }

        /// <summary>
        /// Set whenever a raw bundle arrives, so Update only scans in-flight entries on frames
        /// where something may have become ready.
        /// </summary>
        private bool anyBundleLoaded;
        private readonly Dictionary<string, LoadedAssetBundleData> loadedBundles = new Dictionary<string, LoadedAssetBundleData>();
        private readonly Dictionary<string, LoadingAssetBundleData> loadingBundles = new Dictionary<string, LoadingAssetBundleData>();

        protected override void OnManifestLoaded() {
            base.OnManifestLoaded();
            NotifyInitialized();
        }

        public override void OnKill() {
            base.OnKill();
            loadedBundles.Clear();
            loadingBundles.Clear();
        }

        public override void Load(LoadRequest loadRequest) {
            base.Load(loadRequest);

            if (CheckLoadedBundles(loadRequest)) {
                return;
            }

            // A bundle already in flight gets the request appended instead of a second pipeline
            // load; the request is notified when the entry is promoted.
            if (CheckLoadingBundles(loadRequest)) {
                return;
            }

            LoadBundleWithDependencies(loadRequest);
        }

        public override void OnError(string bundleName, string error) {
            base.OnError(bundleName, error);
            // The pipeline's name is converted to the invariant form that keys both dictionaries.
            var invariantBundleName = GetInvariantBundleName(bundleName);

            LoadingAssetBundleData loadingData;
            if (!loadingBundles.TryGetValue(invariantBundleName, out loadingData)) {
                return;
            }

            // The failed entry is dropped, and each of its dependencies gets one reference
            // decrement.
            loadingBundles.Remove(invariantBundleName);
            loadingData.dependencies.ForEach(DecreaseReferenceCount);
        }

        public override void Unload(string bundleName) {
            base.Unload(bundleName);
            var invariantBundleName = GetInvariantBundleName(bundleName);
            DecreaseReferenceCount(invariantBundleName);
            
            // Only a loaded entry whose count has dropped to zero or below is unloaded; an
            // in-flight bundle keeps its lowered count until it is promoted.
            if (!loadedBundles.ContainsKey(invariantBundleName) || loadedBundles[invariantBundleName].referenceCount > 0) {
                return;
            }
            UnloadInternal(invariantBundleName);
        }

        private bool CheckLoadedBundles(LoadRequest loadRequest) {
            LoadedAssetBundleData loadedData;
            if (!loadedBundles.TryGetValue(loadRequest.InvariantBundleName, out loadedData)) {
                return false;
            }
            IncreaseReferenceCount(loadRequest.InvariantBundleName);
            loadRequest.NotifyFinished(loadedData.bundle);
            return true;
        }

        private bool CheckLoadingBundles(LoadRequest loadRequest) {
            LoadingAssetBundleData loadingData;
            if (!loadingBundles.TryGetValue(loadRequest.InvariantBundleName, out loadingData)) {
                return false;
            }
            loadingData.requests.Add(loadRequest);
            return true;
        }

        private void LoadBundleWithDependencies(LoadRequest loadRequest) {
            // The manifest returns all transitive dependencies, so no recursion is needed. Any
            // dependency without a raw bundle yet gets its own request, and LoadSingleBundle skips
            // those already in flight. IncreaseReferenceCount then adds a reference to each
            // dependency already in loadedBundles; a dependency started just above is counted by
            // the request created for it.
            GetDependencies(loadRequest.BundleName).Where(dependency => !IsBundleLoadedWithoutDependency(dependency)).ForEach(dependency => LoadSingleBundle(new LoadRequest(dependency)));
            GetDependencies(loadRequest.BundleName).ForEach(IncreaseReferenceCount);
            LoadSingleBundle(loadRequest);
        }

        private void LoadSingleBundle(LoadRequest loadRequest) {
            // Prevents a second pipeline load for the same invariant name.
            if (loadedBundles.ContainsKey(loadRequest.InvariantBundleName) || loadingBundles.ContainsKey(loadRequest.InvariantBundleName)) {
                return;
            }
            var bundleData = new LoadingAssetBundleData {
                bundleName = loadRequest.InvariantBundleName,
            };
            bundleData.requests.Add(loadRequest);
            // Dependencies are stored with the entry so that promotion can check them and error
            // handling can release them later.
            bundleData.dependencies = GetDependencies(loadRequest.BundleName);
            loadingBundles.Add(loadRequest.InvariantBundleName, bundleData);
            // The clone's listener only stores the raw bundle; callers are notified from Update
            // once the dependencies are ready.
            SendRequestToPipeline(loadRequest.WithListener(OnAssetBundleLoaded));
        }

        private void OnAssetBundleLoaded(AssetBundle bundle, LoadRequest loadRequest) {
            // A null bundle is ignored, and the entry stays in loadingBundles.
            if (bundle == null) {
                return;
            }
            Log(LogType.Other, bundle.name, "loaded without dependencies");
            loadingBundles[loadRequest.InvariantBundleName].bundle = bundle;
            anyBundleLoaded = true;
        }

        private void Update() {
            if (!anyBundleLoaded) {
                return;
            }
            ProcessLoadedBundles();
            // The flag is cleared after processing, so entries still waiting on a dependency are
            // rechecked only when another bundle arrives.
            anyBundleLoaded = false;
        }

        private void ProcessLoadedBundles() {
            var bundlesToLoad = GetBundlesToLoadThisFrame();

            bundlesToLoad.ForEach(b => LogFinishLoading(b.bundleName));

            // All ready entries are promoted before any callback runs, so code reacting to one
            // notification already sees the other promoted entries in loadedBundles.
            bundlesToLoad.ForEach(MoveLoadingBundleToLoadedBundle);
            bundlesToLoad.ForEach(NotifyBundleLoaded);
        }

        private List<LoadingAssetBundleData> GetBundlesToLoadThisFrame() {
            // Dependencies are checked for a raw bundle rather than for promotion, so a bundle and
            // its dependencies can become ready in the same frame. Example: A depends on B; once
            // both raw bundles are in, both are selected together.
            return loadingBundles.Values.Where(bundle => bundle.bundle != null && bundle.dependencies.All(IsBundleLoadedWithoutDependency)).ToList();
        }

        private bool IsBundleLoadedWithoutDependency(string invariantBundleName) {
            return loadedBundles.ContainsKey(invariantBundleName) || (loadingBundles.ContainsKey(invariantBundleName) && loadingBundles[invariantBundleName].bundle != null);
        }

        private void MoveLoadingBundleToLoadedBundle(LoadingAssetBundleData loadingBundle) {
            // The starting count is the number of waiting requests plus the net of decrements made
            // while loading. Example: three requests and one Unload during loading give 3 + (-1) =
            // 2.
            var loadedBundle = new LoadedAssetBundleData {
                bundle = loadingBundle.bundle,
                referenceCount = loadingBundle.requests.Count + loadingBundle.referenceCount,
            };
            loadingBundles.Remove(loadingBundle.bundleName);

            if (loadedBundle.referenceCount <= 0) {
                // The entry was never added to loadedBundles, so the bundle object is
                // unloaded directly here.
                loadedBundle.bundle.Unload(true);
                return;
            }
            loadedBundles.Add(loadingBundle.bundleName, loadedBundle);
        }

        /// <summary>
        /// Every waiting request receives the bundle, including the internal requests created for
        /// dependencies.
        /// </summary>
        private static void NotifyBundleLoaded(LoadingAssetBundleData loadingBundle) {
            loadingBundle.requests.ForEach(request => request.NotifyFinished(loadingBundle.bundle));
        }

        private List<string> GetDependencies(string bundleName) {
            // Names are mapped to invariant form and duplicates are removed, so two variants of
            // one dependency count once.
            return Manifest.GetAllDependencies(bundleName).Select(GetInvariantBundleName).Distinct().ToList();
        }
        
        /// <summary>
        /// Only loaded entries are incremented; an unknown or in-flight name is ignored.
        /// </summary>
        private void IncreaseReferenceCount(string bundleName) {
            LoadedAssetBundleData loadedData;
            if (loadedBundles.TryGetValue(bundleName, out loadedData)) {
                loadedData.referenceCount++;
            }
        }

        /// <summary>
        /// The decrement applies to whichever dictionary holds the name, and an unknown name is
        /// ignored. Counts are not clamped and can go below zero.
        /// </summary>
        private void DecreaseReferenceCount(string bundleName) {
            LoadedAssetBundleData loadedData;
            if (loadedBundles.TryGetValue(bundleName, out loadedData)) {
                loadedData.referenceCount--;
            }

            LoadingAssetBundleData loadingData;
            if (loadingBundles.TryGetValue(bundleName, out loadingData)) {
                loadingData.referenceCount--;
            }
        }

        /// <summary>
        /// The entry is removed before unloading. Passing true to Unload also unloads the objects
        /// loaded from the bundle.
        /// </summary>
        private void UnloadInternal(string bundleName) {
            if (!loadedBundles.ContainsKey(bundleName)) {
                return;
            }
            var loadedData = loadedBundles[bundleName];
            loadedBundles.Remove(bundleName);
            loadedData.bundle.Unload(true);
        }
     }
}
