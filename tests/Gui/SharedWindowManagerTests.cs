using System.Collections.Generic;
using Assets.Code.Enums;
using Assets.Code.Gui;
using Assets.Code.Utils;
using Assets.Code.Utils.SerializableDictionaries;
using UnityEngine;
using Xunit;

namespace Tests.Gui
{
    public class SharedWindowManagerTests
    {
        public class FishingOverlay : SharedWindow { }

        public class AnyOverlay : SharedWindow { }

        public class UnlistedOverlay : SharedWindow { }

        private static Window TopWindow(params WindowTag[] tags)
        {
            var window = new GameObject("window").AddComponent<Window>();
            Inspector.Set(window, "tags", new List<WindowTag>(tags));
            return window;
        }

        [Fact]
        public void SharedWindowsAreCreatedOnceUnderTheLayerShownByTheTopWindowsTagsAndDestroyed()
        {
            var layer = new GameObject("windows") { tag = WindowLayerUtils.GetWindowLayerTag(WindowLayer.WINDOW) };
            var manager = new GameObject("shared windows").AddComponent<SharedWindowManager>();
            Assert.Same(manager, SharedWindowManager.Instance);

            // The inspector writes the pairs into the dictionary's lists; the engine then deserializes them.
            var paths = new StringStringSortedDictionary();
            Inspector.Set(paths, "keys", new List<string> { typeof(FishingOverlay).FullName, typeof(AnyOverlay).FullName });
            Inspector.Set(paths, "values", new List<string> { "SharedWindows/FishingOverlay", "SharedWindows/AnyOverlay" });
            paths.OnAfterDeserialize();
            Inspector.Set(manager, "windowPaths", paths);

            manager.Create<FishingOverlay>();
            manager.Create<FishingOverlay>();
            manager.Create<AnyOverlay>();
            var fishing = manager.Get<FishingOverlay>();
            var any = manager.Get<AnyOverlay>();
            Assert.Same(layer.transform, fishing.transform.parent);
            Assert.Same(layer.transform, any.transform.parent);
            Assert.Equal(2, layer.GetComponentsInChildren<SharedWindow>().Length);
            Assert.Throws<KeyNotFoundException>(() => manager.Create<UnlistedOverlay>());

            Inspector.Set(fishing, "requiredWindowTags", new List<WindowTag> { WindowTag.Fishing });
            Inspector.Set(any, "requiredWindowTags", new List<WindowTag>());
            var plainWindow = TopWindow();
            var fishingWindow = TopWindow(WindowTag.Fishing);

            manager.OnTopWindowChanged(plainWindow);
            Assert.False(fishing.gameObject.activeSelf);
            Assert.True(any.gameObject.activeSelf);
            manager.OnTopWindowChanged(fishingWindow);
            Assert.True(fishing.gameObject.activeSelf);
            Assert.True(any.gameObject.activeSelf);

            manager.Destroy<FishingOverlay>();
            Engine.Frame(0.02f);
            Assert.False(manager.IsCreated<FishingOverlay>());
            Assert.True(fishing == null);
            Assert.True(manager.IsCreated<AnyOverlay>());

            Object.DestroyImmediate(layer);
            Object.DestroyImmediate(manager.gameObject);
            Object.DestroyImmediate(plainWindow.gameObject);
            Object.DestroyImmediate(fishingWindow.gameObject);
        }
    }
}
