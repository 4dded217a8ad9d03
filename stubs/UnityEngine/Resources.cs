// Stand-in for the Unity engine (Resources, TextAsset): assets are read from a folder on disk.
// A text or binary asset is a file (any extension) under the resources folder; a prefab, which is a scene, is not
// written: loading a component or GameObject gives a blank placeholder object that carries the component.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] data;
        public TextAsset(byte[] data) { this.data = data; }
        public string text => System.Text.Encoding.UTF8.GetString(data);
        public byte[] bytes => data;
    }

    public static class Resources
    {
        /// <summary>The resources folder: UNITY_RESOURCES_PATH, else Resources beside the program.</summary>
        public static string Root =>
            Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH") is string s && s.Length > 0 ? s : Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        private static readonly Dictionary<string, Object> added = new Dictionary<string, Object>();

        /// <summary>
        /// Puts a copy of the component and its object in the resources at the path, as an asset, as the project's
        /// Resources folder would hold it: for a prefab that is not written here, made from objects (a test's). The engine's shutdown
        /// takes them away.
        /// </summary>
        public static void Add(string path, Component original)
        {
            GameObject asset = GameObject.CloneAsAsset(original.gameObject);
            added[path] = asset.components[original.gameObject.components.IndexOf(original)];
        }

        internal static void ClearAdded()
        {
            added.Clear();
        }

        public static Object Load(string path, Type type)
        {
            if (added.TryGetValue(path, out Object asset) && type.IsInstanceOfType(asset)) return asset;
            if (type == typeof(TextAsset))
            {
                var file = FindFile(path);
                return file != null ? new TextAsset(File.ReadAllBytes(file)) : null;
            }
            return Placeholder(Path.GetFileName(path), type);
        }

        /// <summary>A blank object standing for an asset that is not written here: a GameObject with the component asked for.</summary>
        internal static Object Placeholder(string name, Type type)
        {
            if (type == typeof(GameObject)) return new GameObject(name, true);
            if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                var g = new GameObject(name, true);
                return g.AddComponent(type);
            }
            if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract)
            {
                var asset = (Object)Activator.CreateInstance(type, true);
                asset.name = name;
                return asset;
            }
            return null;
        }

        private static string FindFile(string path)
        {
            var dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            var name = Path.GetFileName(path);
            return Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name);
        }

        public static T[] FindObjectsOfTypeAll<T>() where T : Object => Object.FindObjectsOfType<T>();

        public static void UnloadAsset(Object asset) { }

        public static void UnloadUnusedAssets() { }
    }
}
