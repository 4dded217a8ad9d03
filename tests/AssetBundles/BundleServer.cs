using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

namespace Tests.AssetBundles
{
    /// <summary>
    /// A temporary folder of bundles built for Linux (in the engine stand-in's bundle format) served on a free
    /// loopback port under /bundles/, as the game server serves them. It records the bundles asked for and
    /// answered, answers 404 for a missing file, and can hold a bundle's answer until released.
    /// </summary>
    public sealed class BundleServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string folder = Path.Combine(Path.GetTempPath(), "bundles-" + Guid.NewGuid().ToString("N"));
        private readonly Dictionary<string, string[]> dependencies = new Dictionary<string, string[]>();
        private readonly ConcurrentDictionary<string, SemaphoreSlim> held = new ConcurrentDictionary<string, SemaphoreSlim>();
        private readonly ConcurrentQueue<string> asked = new ConcurrentQueue<string>();
        private readonly ConcurrentQueue<string> answered = new ConcurrentQueue<string>();

        public BundleServer()
        {
            var port = Tests.Content.GameSession.FreePort();
            Url = "http://127.0.0.1:" + port + "/bundles/";
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task.Run(Listen);
        }

        public string Url { get; }

        /// <summary>The bundles asked for, in the order the requests came in (the manifest bundle left out).</summary>
        public List<string> Asked => asked.Where(name => name != "linux").ToList();

        public int AnsweredCount(string name) => answered.Count(n => n == name);

        public string PathOf(string name) => Path.Combine(folder, "linux", name);

        public string Hash(string name) => Convert.ToHexString(MD5.HashData(File.ReadAllBytes(PathOf(name)))).ToLowerInvariant();

        /// <summary>Writes a bundle with one asset, and the manifest bundle listing it.</summary>
        public void Add(string name, params string[] dependsOn)
        {
            Write(name, "AssetBundle " + name + "\nasset " + Path.GetFileName(name) + "\n");
            dependencies[name] = dependsOn;
            Write("linux", "AssetBundle linux\n" + string.Concat(dependencies.Select(b =>
                "bundle " + b.Key + " " + Hash(b.Key) + string.Concat(b.Value.Select(d => " " + d)) + "\n")));
        }

        /// <summary>Deletes a bundle's file: it is answered 404 until added again.</summary>
        public void Remove(string name) => File.Delete(PathOf(name));

        public void Hold(string name) => held[name] = new SemaphoreSlim(0);

        public void Release(string name)
        {
            if (held.TryRemove(name, out var gate)) gate.Release(100);
        }

        private void Write(string name, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(PathOf(name)));
            File.WriteAllText(PathOf(name), text);
        }

        private async Task Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Serve(context));
            }
        }

        private async Task Serve(HttpListenerContext context)
        {
            var name = context.Request.Url.AbsolutePath.Substring("/bundles/linux/".Length);
            asked.Enqueue(name);
            if (held.TryGetValue(name, out var gate)) await gate.WaitAsync();
            if (File.Exists(PathOf(name)))
            {
                var bytes = File.ReadAllBytes(PathOf(name));
                context.Response.ContentLength64 = bytes.Length;
                await context.Response.OutputStream.WriteAsync(bytes);
            }
            else
            {
                context.Response.StatusCode = 404;
            }
            context.Response.Close();
            answered.Enqueue(name);
        }

        public void Dispose()
        {
            foreach (var name in held.Keys.ToList()) Release(name);
            listener.Close();
            Directory.Delete(folder, true);
        }
    }
}
