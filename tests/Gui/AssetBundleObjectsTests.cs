using System;
using System.Threading;
using Assets.Code;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Model;
using Tests.AssetBundles;
using UnityEngine;
using Xunit;

namespace Tests.Gui
{
    public class AssetBundleObjectsTests : IDisposable
    {
        private readonly BundleServer server = new BundleServer();

        public void Dispose()
        {
            Engine.Shutdown();
            server.Dispose();
        }

        [Fact]
        public void AnIconsSpriteComesFromItsBundleAndAnEntrySetMeanwhileWins()
        {
            server.Add("icons/boosters");
            server.Add("icons/fish");
            // The boosters bundle is held back so that its reply comes after the fish bundle's.
            server.Hold("icons/boosters");
            new GameObject("Game").AddComponent<Game>();
            Game.Instance.AssetBundleManager.Setup(RuntimePlatform.LinuxPlayer, server.Url);
            var icon = new GameObject("icon").AddComponent<AssetBundleSpriteQuadContent>();

            icon.AssetBundleEntryModel = AssetBundleEntryModel.Create("icons/boosters", "boosters");
            // The second entry is set before the first bundle has answered.
            icon.AssetBundleEntryModel = AssetBundleEntryModel.Create("icons/fish", "fish");
            Assert.True(AssetBundlePipelineTests.RunFrames(() => icon.Sprite != null));
            Assert.Equal("fish", icon.Sprite.name);

            server.Release("icons/boosters");
            // Waits until the held bundle has been served, then runs frames so its late load has
            // time to complete.
            Assert.True(AssetBundlePipelineTests.RunFrames(() => server.AnsweredCount("icons/boosters") == 1));
            for (int i = 0; i < 20; i++) { Engine.Frame(0f); Thread.Sleep(5); }
            // The late boosters sprite must not replace the entry that was set last.
            Assert.Equal("fish", icon.Sprite.name);
        }
    }
}
