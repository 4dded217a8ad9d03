/*
 * Serves bundles from the app's streaming assets when a local copy matches the remote manifest,
 * and otherwise passes requests on unchanged. SetLocalManifest starts a coroutine that fetches a
 * local manifest file with one hash and one bundle name per line. Readiness is signalled when that
 * coroutine finishes, or at once when the feature is disabled.
 */
using Assets.Code.AssetBundles.Core;
using Assets.Code.Utils;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Assets.Code.AssetBundles.Loaders {
    public class LocalAssetBundleLoader : AssetBundleLoader {
        private bool localBundlesEnabled = true;
        private Dictionary<string, Hash128> localManifest;

        public void SetEnabled(bool enabled) {
            localBundlesEnabled = enabled;
            // Disabling skips the local manifest, so initialization is signalled here.
            if (!enabled) {
                NotifyInitialized();
            }
        }

        public void SetLocalManifest(string fileName) {
            if (!localBundlesEnabled) {
                return;
            }
            StartCoroutine(LoadLocalManifest(GetLocalUrlForFile(fileName)));
        }

        public override void Load(LoadRequest loadRequest) {
            base.Load(loadRequest);

            var variantBundleName = GetVariantBundleName(loadRequest);
            var manifestHash = Manifest.GetAssetBundleHash(variantBundleName);
            // The local copy is used only when its hash equals the remote manifest's hash for the
            // same variant name.
            if (localBundlesEnabled && localManifest.ContainsKey(variantBundleName) && localManifest[variantBundleName] == manifestHash) {
                SendRequestToPipeline(loadRequest.WithUrl(GetLocalUrlForFile(variantBundleName)));
                return;
            }
            SendRequestToPipeline(loadRequest);
        }

        private string GetVariantBundleName(LoadRequest loadRequest) {
            // Takes the URL tail starting at the last occurrence of the bundle name. Example: URL
            // "android/foo.hd" with name "foo" yields "foo.hd".
            return loadRequest.Url.Substring(loadRequest.Url.LastIndexOf(loadRequest.BundleName));
        }

        private IEnumerator LoadLocalManifest(string url) {
            Log(LogType.Control, null, "Loding local manifest " + url);

            var www = new WWW(url);
            yield return www;

            if (!string.IsNullOrEmpty(www.error)) {
                Log(LogType.Error, null, "Local manifest not found, url = " + url + "\n" + www.error);
                Log(LogType.Control, null, "Local asset bundles disabled");
                localBundlesEnabled = false;
            } else {
                Log(LogType.Control, null, "Local asset bundles enabled");
                localManifest = new Dictionary<string, Hash128>();
                // Lines that don't split into exactly two space-separated columns, such as a
                // trailing empty line, are skipped; a repeated name makes Dictionary.Add throw.
                www.text.Split('\n').ForEach(line => {
                    var columns = line.Split(' ');
                    if (columns.Length == 2) {
                        localManifest.Add(columns[1], Hash128.Parse(columns[0]));
                    }
                });
                Log(LogType.Control, null, "Found " + localManifest.Count + " local bundles");
            }

            NotifyInitialized();
        }

        private string GetLocalUrlForFile(string fileName) {
            fileName = "bundle/" + fileName;
            return Path.Combine(Application.streamingAssetsPath, fileName);
        }
    }
}
