// Part of the game server stand-in: serves the asset bundles that the content names, at bundles/<platform>/<name>,
// in the engine stand-in's bundle format (described in stubs/UnityEngine/AssetBundle.cs): each bundle holds the
// assets that the content's entries reference in it. The manifest bundle, bundles/<platform>/<platform>, lists every
// bundle with the MD5 of its file as its hash.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using Assets.Code.Model.Proto.Content;

namespace GameServer
{
    public class Bundles
    {
        private const string Prefix = "bundles/";

        private readonly SortedDictionary<string, SortedSet<string>> assets = new SortedDictionary<string, SortedSet<string>>();

        public Bundles(Server server, Content content)
        {
            Collect(content.Decode(), new HashSet<object>());
            server.Route(Prefix, OnBundleRequest);
        }

        /// <summary>Walks the content's messages for asset bundle entries.</summary>
        private void Collect(object message, HashSet<object> seen)
        {
            if (message == null || message is string || message.GetType().IsValueType || !seen.Add(message)) return;
            if (message is AssetBundleEntryMsg entry)
            {
                if (entry.bundleName.Length > 0)
                {
                    SortedSet<string> names;
                    if (!assets.TryGetValue(entry.bundleName, out names)) assets[entry.bundleName] = names = new SortedSet<string>();
                    if (entry.reference.Length > 0) names.Add(entry.reference);
                }
                return;
            }
            if (message is IEnumerable list)
            {
                foreach (object item in list) Collect(item, seen);
                return;
            }
            foreach (var field in message.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                Collect(field.GetValue(message), seen);
            foreach (var property in message.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => p.GetIndexParameters().Length == 0))
                Collect(property.GetValue(message), seen);
        }

        private byte[] OnBundleRequest(HttpListenerRequest request)
        {
            string path = request.Url.AbsolutePath.Trim('/').Substring(Prefix.Length);
            int slash = path.IndexOf('/');
            if (slash < 0) return null;
            string platform = path.Substring(0, slash), name = path.Substring(slash + 1);
            if (name == platform) return Manifest(platform);
            return assets.ContainsKey(name) ? Bundle(name) : null;
        }

        private byte[] Bundle(string name)
        {
            return Encoding.UTF8.GetBytes("AssetBundle " + name + "\n" + string.Concat(assets[name].Select(a => "asset " + a + "\n")));
        }

        private byte[] Manifest(string platform)
        {
            return Encoding.UTF8.GetBytes("AssetBundle " + platform + "\n" +
                string.Concat(assets.Keys.Select(name => "bundle " + name + " " + Content.ComputeHash(Bundle(name)) + "\n")));
        }
    }
}
