using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Assets.Code.AssetBundles.Loaders;
using Assets.Code.Managers;
using UnityEngine;
using Xunit;

namespace Tests.AssetBundles
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own server. Dispose then
    /// stops the static Engine, so no frame state carries into the next test.
    /// </summary>
    public class AssetBundlePipelineTests : IDisposable
    {
        private readonly BundleServer server = new BundleServer();

        public void Dispose()
        {
            Engine.Shutdown();
            server.Dispose();
        }

        private AssetBundleManager StartPipeline()
        {
            var manager = new GameObject("Game").AddComponent<AssetBundleManager>();
            manager.Setup(RuntimePlatform.LinuxPlayer, server.Url);
            return manager;
        }

        /// <summary>Runs frames of the given length until the condition holds; false after 5 s of real time.</summary>
        internal static bool RunFrames(Func<bool> until, float deltaTime = 0f)
        {
            var clock = Stopwatch.StartNew();
            while (!until())
            {
                if (clock.ElapsedMilliseconds > 5000) return false;
                Engine.Frame(deltaTime);
                // The short sleep gives answers on the wire real time to arrive between frames.
                Thread.Sleep(2);
            }
            return true;
        }

        /// <summary>
        /// Runs exactly count frames with no sleep and no condition, so game time moves by a known
        /// amount: count × deltaTime.
        /// </summary>
        private static void RunFrames(int count, float deltaTime)
        {
            for (int i = 0; i < count; i++) Engine.Frame(deltaTime);
        }

        /// <summary>Runs frames that take no game time for a while, so that answers on the wire reach the stages.</summary>
        private static void Settle()
        {
            var clock = Stopwatch.StartNew();
            // 300 ms of frames at deltaTime 0 let pending answers be handled while no timer moves.
            // The asserts that follow then see the state after the network and before any timed
            // step.
            RunFrames(() => clock.ElapsedMilliseconds > 300);
        }

        [Fact]
        public void ABundleIsLoadedByNameFromTheServerOnlyOnceItsDependenciesAreIn()
        {
            server.Add("shared/water");
            server.Add("maps/lake", "shared/water");
            // The dependency's answer is withheld. The dependent bundle's own answer arrives, yet
            // loaded must stay null until the release.
            server.Hold("shared/water");
            AssetBundle loaded = null;

            StartPipeline().Load("maps/lake", bundle => loaded = bundle);
            Assert.True(RunFrames(() => server.AnsweredCount("maps/lake") == 1));
            Settle();
            Assert.Null(loaded);
            server.Release("shared/water");

            Assert.True(RunFrames(() => loaded != null));
            Assert.Equal("maps/lake", loaded.name);
            Assert.Contains("shared/water", server.Asked);
        }

        [Fact]
        public void ALocalCopyWithTheManifestsHashIsReadFromStreamingAssetsAndAStaleOneIsDownloaded()
        {
            server.Add("maps/lake");
            server.Add("maps/sea");
            var streamingAssets = Path.Combine(Path.GetTempPath(), "streaming-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(streamingAssets, "bundle", "maps"));
            File.Copy(server.PathOf("maps/lake"), Path.Combine(streamingAssets, "bundle", "maps", "lake"));
            File.Copy(server.PathOf("maps/sea"), Path.Combine(streamingAssets, "bundle", "maps", "sea"));
            File.WriteAllText(Path.Combine(streamingAssets, "bundle", "manifest.txt"),
                server.Hash("maps/lake") + " maps/lake\n" + new string('1', 32) + " maps/sea\n");
            // This is a process-wide setting, read once the pipeline starts. The finally block
            // clears it so later tests never see the folder.
            Environment.SetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH", streamingAssets);
            try
            {
                var loaded = new List<string>();
                var manager = StartPipeline();
                manager.Load("maps/lake", bundle => loaded.Add(bundle.name));
                manager.Load("maps/sea", bundle => loaded.Add(bundle.name));

                Assert.True(RunFrames(() => loaded.Count == 2));
                Assert.Equal(new[] { "maps/sea" }, server.Asked);
            }
            finally
            {
                Environment.SetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH", null);
                Directory.Delete(streamingAssets, true);
            }
        }

        [Fact]
        public void RequestsOverTheCapWaitAndGoOutInOrderAsLoadsFinish()
        {
            const int cap = AssetBundleManager.MaxConcurrentLoadings;
            var names = Enumerable.Range(0, cap + 2).Select(i => "fish/" + i).ToList();
            var loaded = new List<string>();
            names.ForEach(name => { server.Add(name); server.Hold(name); });
            var manager = StartPipeline();
            names.ForEach(name => manager.Load(name, bundle => loaded.Add(bundle.name)));

            Assert.True(RunFrames(() => server.Asked.Count == cap));
            Settle();
            // The first cap requests go out together and their order is not fixed, so they are
            // compared sorted.
            Assert.Equal(names.Take(cap), server.Asked.OrderBy(name => name));
            // Each release frees one slot, and the waiting requests go out in the order Load was
            // called.
            server.Release(names[0]);
            Assert.True(RunFrames(() => server.Asked.Count == cap + 1));
            Assert.Equal(names[cap], server.Asked.Last());
            server.Release(names[1]);
            Assert.True(RunFrames(() => server.Asked.Count == cap + 2));
            Assert.Equal(names[cap + 1], server.Asked.Last());

            names.ForEach(server.Release);
            Assert.True(RunFrames(() => loaded.Count == names.Count));
        }

        [Fact]
        public void AFailingLoadIsRetriedAfterItsDelayAgainAndAgainAndArrivesOnceTheBundleCanBeHad()
        {
            const float quarter = AssetBundleManager.TimeToRetry / 4;
            server.Add("maps/lake");
            // Added, then removed, so every request fails until it is added again on the third
            // attempt.
            server.Remove("maps/lake");
            AssetBundle loaded = null;
            StartPipeline().Load("maps/lake", bundle => loaded = bundle);

            for (int attempt = 1; attempt <= 3; attempt++)
            {
                Assert.True(RunFrames(() => server.AnsweredCount("maps/lake") == attempt));
                Settle();
                // 3 × quarter is 0.75 of TimeToRetry, so no retry may go out yet. The
                // Engine.Frame(quarter) below reaches the full delay and sends the next attempt.
                RunFrames(3, quarter);
                Settle();
                Assert.Equal(attempt, server.Asked.Count);
                if (attempt == 3) server.Add("maps/lake");
                Engine.Frame(quarter);
            }

            Assert.True(RunFrames(() => loaded != null));
            // Four requests in all: three failed and one that succeeds.
            Assert.Equal(4, server.Asked.Count);
        }

        [Fact]
        public void TheSlowConnectionSimulatorHoldsALoadedBundleForTheDelayOfTheFirstMatchingPattern()
        {
            server.Add("maps/lake");
            AssetBundle loaded = null;
            var manager = StartPipeline();
            // Both patterns match "maps/lake". The first one (1 s) applies, not the 5 s one. Min
            // equals max, so the delay is exactly 1 s.
            manager.SetSlowConnectionSimulation(true, new[]
            {
                new SlowConnectionData { regex = "lake$", minDelayTime = 1, maxDelayTime = 1 },
                new SlowConnectionData { regex = "^maps/", minDelayTime = 5, maxDelayTime = 5 },
            });
            manager.Load("maps/lake", bundle => loaded = bundle);
            Assert.True(RunFrames(() => server.AnsweredCount("maps/lake") == 1));
            Settle();

            // 3 × 0.25 = 0.75 s is under the 1 s delay. Two more frames make 1.25 s, so the bundle
            // is then delivered.
            RunFrames(3, 0.25f);
            Assert.Null(loaded);
            RunFrames(2, 0.25f);
            Assert.NotNull(loaded);
        }

        [Fact]
        public void UnloadingABundleDropsItFromTheStagesThatHoldIt()
        {
            server.Add("shared/water");
            server.Add("maps/lake", "shared/water");
            server.Add("maps/sea");
            AssetBundle lake = null, sea = null;
            var manager = StartPipeline();
            manager.Load("maps/lake", bundle => lake = bundle);
            Assert.True(RunFrames(() => lake != null));
            var first = lake;

            manager.Unload("maps/lake");
            // Unity's == reports a destroyed object as null while the reference is still held.
            // Assert.Null would check only the reference.
            Assert.True(first == null);
            manager.Load("maps/lake", bundle => lake = bundle);
            Assert.True(RunFrames(() => lake != null && lake != first));
            // A load after an unload goes to the server again, so there are two requests.
            Assert.Equal(2, server.Asked.Count(name => name == "maps/lake"));
            // A name in other case is the same bundle, and it is held until unloaded as often as it was loaded.
            AssetBundle again = null;
            manager.Load("Maps/Lake", bundle => again = bundle);
            Assert.True(RunFrames(() => again != null));
            Assert.Same(lake, again);
            manager.Unload("maps/lake");
            Assert.True(lake != null);
            manager.Unload("Maps/Lake");
            Assert.True(lake == null);

            manager.SetSlowConnectionSimulation(true, new[] { new SlowConnectionData { regex = "sea", minDelayTime = 1, maxDelayTime = 1 } });
            manager.Load("maps/sea", bundle => sea = bundle);
            Assert.True(RunFrames(() => server.AnsweredCount("maps/sea") == 1));
            Settle();
            // The unload comes while the bundle sits in its 1 s delay. After 8 × 0.25 = 2 s the
            // callback must still not have run.
            manager.Unload("maps/sea");
            RunFrames(8, 0.25f);
            Assert.Null(sea);
        }
    }
}
