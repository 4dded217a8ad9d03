using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Code.AssetBundles.Core;
using Assets.Code.AssetBundles.Loaders;
using Assets.Code.Utils;
using UnityEngine;

namespace Assets.Code.Managers
{
    /// <summary>
    /// Builds the asset bundle pipeline and hands it the game's requests. A request goes through: retry on
    /// error, dependency resolution, the cap on parallel loads, the slow-connection simulator, the platform
    /// prefix, local StreamingAssets copies, the base URL, and the download. Setup (at Start, from the
    /// settings, unless called before) points it at a server; requests made before every stage is ready wait.
    /// </summary>
    public class AssetBundleManager : MonoBehaviour
    {
        public const int MaxConcurrentLoadings = 4;
        public const float TimeToRetry = 2f;
        private const string LocalManifestFile = "manifest.txt";
        private const string ManifestAssetName = "AssetBundleManifest";

        private RetryOnErrorAssetBundleLoader retry;
        private QueuedAssetBundleLoader queue;
        private SlowConnectionSimulatorBundleLoader slowConnection;
        private PlatformAssetBundleLoader platform;
        private LocalAssetBundleLoader local;
        private FromUrlAssetBundleLoader fromUrl;
        private AssetBundleLoader[] pipeline;
        private readonly List<LoadRequest> waiting = new List<LoadRequest>();
        private bool setUp;

        private void Awake()
        {
            retry = gameObject.AddComponent<RetryOnErrorAssetBundleLoader>();
            queue = gameObject.AddComponent<QueuedAssetBundleLoader>();
            slowConnection = gameObject.AddComponent<SlowConnectionSimulatorBundleLoader>();
            platform = gameObject.AddComponent<PlatformAssetBundleLoader>();
            local = gameObject.AddComponent<LocalAssetBundleLoader>();
            fromUrl = gameObject.AddComponent<FromUrlAssetBundleLoader>();
            pipeline = new AssetBundleLoader[]
            {
                retry, gameObject.AddComponent<DependencyResolverAssetBundleLoader>(), queue, slowConnection,
                platform, local, fromUrl, gameObject.AddComponent<DownloadAssetBundleLoader>(),
            };
            for (int i = 1; i < pipeline.Length; i++)
            {
                pipeline[i - 1].SetNext(pipeline[i]);
            }
        }

        private void Start()
        {
            if (!setUp)
            {
                Setup(Application.platform, Game.Instance.ConfigManager.AssetBundlesUrl);
            }
        }

        /// <summary>
        /// Points the pipeline at the bundles built for a platform, served under a base URL, and loads their
        /// manifest and the list of local copies.
        /// </summary>
        public void Setup(RuntimePlatform runtimePlatform, string url)
        {
            setUp = true;
            retry.SetTimeToRetry(TimeToRetry);
            queue.SetMaxConcurrentLoadings(MaxConcurrentLoadings);
            platform.SetPlatform(runtimePlatform);
            local.SetLocalManifest(LocalManifestFile);
            fromUrl.SetUrl(url);
            var prefix = PlatformCapabilities.GetAssetBundlePlatformPrefix(runtimePlatform);
            StartCoroutine(LoadManifest(Path.Combine(url, prefix, prefix)));
        }

        public void SetSlowConnectionSimulation(bool enabled, IEnumerable<SlowConnectionData> data)
        {
            slowConnection.SetData(data);
            slowConnection.SetEnabled(enabled);
        }

        /// <summary>
        /// Loads a bundle, its dependencies first; onLoaded gets it once it and they are in.
        /// </summary>
        public void Load(string bundleName, Action<AssetBundle> onLoaded)
        {
            waiting.Add(new LoadRequest(bundleName, (bundle, request) => onLoaded(bundle)));
        }

        public void Unload(string bundleName)
        {
            retry.Unload(bundleName);
        }

        private void Update()
        {
            if (waiting.Count == 0 || pipeline.Any(loader => !loader.IsInitialized))
            {
                return;
            }
            var requests = waiting.ToList();
            waiting.Clear();
            requests.ForEach(retry.Load);
        }

        private void OnDestroy()
        {
            retry.OnKill();
        }

        private IEnumerator LoadManifest(string url)
        {
            var www = new WWW(url);
            yield return www;

            var bundle = string.IsNullOrEmpty(www.error) ? www.assetBundle : null;
            if (bundle == null)
            {
                Debug.LogError("Asset bundle manifest not loaded, url = " + url + "\n" + www.error);
                yield break;
            }
            var manifest = bundle.LoadAsset<AssetBundleManifest>(ManifestAssetName);
            pipeline.ForEach(loader => loader.SetManifest(manifest));
        }
    }
}
