// Stand-in for the Unity engine (AssetBundle, AssetBundleManifest): bundles are files in a plain text format of this
// stand-in's own, not the engine's. A bundle file is UTF-8 text, one entry a line, fields separated by single spaces:
//   AssetBundle <name>                       the first line: marks the file as a bundle and gives the bundle's name
//   asset <assetName>                        an asset in the bundle; loading it gives a blank placeholder of the type asked for
//   bundle <name> <hash> [<dependency> ...]  manifest bundle only: a bundle of the build, its Hash128 (32 hex digits) and
//                                            the bundles it depends on directly; together these lines are the bundle's
//                                            asset "AssetBundleManifest"
// Blank lines and lines starting with '#' are skipped. A file that does not start with "AssetBundle " is not a bundle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private readonly HashSet<string> assets = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private AssetBundleManifest manifest;

        /// <summary>Reads a bundle from the bytes of a bundle file; null when they are not one.</summary>
        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            var lines = Encoding.UTF8.GetString(binary).Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
            if (lines.Length == 0 || !lines[0].StartsWith("AssetBundle ")) return null;
            var bundle = new AssetBundle { name = lines[0].Substring("AssetBundle ".Length).Trim() };
            foreach (var fields in lines.Skip(1).Where(l => l.Length > 0 && l[0] != '#').Select(l => l.Split(' ')))
            {
                if (fields[0] == "asset") bundle.assets.Add(fields[1]);
                if (fields[0] == "bundle")
                {
                    bundle.manifest = bundle.manifest ?? new AssetBundleManifest { name = "AssetBundleManifest" };
                    bundle.manifest.Add(fields[1], Hash128.Parse(fields[2]), fields.Skip(3).ToArray());
                }
            }
            return bundle;
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            if (typeof(T) == typeof(AssetBundleManifest)) return name == "AssetBundleManifest" ? (T)(Object)manifest : null;
            return assets.Contains(name) ? (T)Resources.Placeholder(name, typeof(T)) : null;
        }

        /// <summary>The bundle is gone afterwards: it compares equal to null, as in the engine.</summary>
        public void Unload(bool unloadAllLoadedObjects) => destroyed = true;
    }

    public class AssetBundleManifest : Object
    {
        private readonly Dictionary<string, (Hash128 hash, string[] dependencies)> bundles = new Dictionary<string, (Hash128, string[])>();

        internal void Add(string bundleName, Hash128 hash, string[] dependencies) => bundles[bundleName] = (hash, dependencies);

        /// <summary>The bundle's hash; all zero for a bundle the manifest does not list.</summary>
        public Hash128 GetAssetBundleHash(string assetBundleName) => bundles.TryGetValue(assetBundleName, out var b) ? b.hash : default;

        /// <summary>Every bundle the bundle depends on, directly or through others.</summary>
        public string[] GetAllDependencies(string assetBundleName)
        {
            var found = new List<string>();
            var toVisit = new Stack<string>(new[] { assetBundleName });
            while (toVisit.Count > 0)
            {
                if (!bundles.TryGetValue(toVisit.Pop(), out var b)) continue;
                foreach (var dependency in b.dependencies.Where(d => d != assetBundleName && !found.Contains(d)))
                {
                    found.Add(dependency);
                    toVisit.Push(dependency);
                }
            }
            return found.ToArray();
        }
    }
}
