using System;
using System.Collections.Generic;
using Assets.Code.Model;
using Assets.Code.Model.Content.Price;
using Assets.Code.View.Elements;
using Dallato;
using Tests.AssetBundles;
using Tests.Gui;
using Tests.Windows;
using UnityEngine;
using Xunit;

namespace Tests.Views
{
    public class ShopElementPreviewTests
    {
        /// <summary>
        /// A shop slot as the preview sees it: its widgets, and the steps it is told of, in order.
        /// </summary>
        private class Slot : IShopItemSlot, IShopItem
        {
            public readonly List<string> steps = new List<string>();

            public Slot(Transform parent)
            {
                PreviewRoot = Widget(parent, "preview");
                PriceRoot = Widget(parent, "price");
                PaymentRoot = Widget(parent, "payment");
                // Payment starts hidden, the preview shows it, and the hide is expected to turn it
                // off again.
                PaymentRoot.gameObject.SetActive(false);
            }

            private static Widget Widget(Transform parent, string name)
            {
                var widget = new GameObject(name).AddComponent<Widget>();
                widget.transform.SetParent(parent);
                return widget;
            }

            public event Action hidePreview;

            /// <summary>
            /// This raises the event the preview subscribed to. Called before any subscriber, it
            /// throws because the event is then null.
            /// </summary>
            public void HidePreview() => hidePreview();

            public IShopItem Model => this;

            public string Id => "item";

            public PriceContentModel Price => null;

            public bool IsBuyable => true;

            public Widget PreviewRoot { get; }

            public Widget PriceRoot { get; }

            public Widget PaymentRoot { get; }

            public void BeforePreviewShown() => steps.Add("before shown");

            public void AfterPreviewShown() => steps.Add("after shown");

            public void BeforePreviewHide() => steps.Add("before hide");

            public void AfterPreviewHide() => steps.Add("after hide");
        }

        [Fact]
        public void ThePreviewEnlargesTheSlotsItemAndPutsItBackWhenTheSlotAsksThenTellsWhoWaitedForIt()
        {
            var root = new GameObject("Root").AddComponent<Root>();
            var preview = Prefab.Make<ShopElementPreview>();
            // Linear curves make the scale move evenly between the two end values.
            Inspector.Set(preview, "showDynamic", AnimationCurve.Linear(0, 0, 1, 1));
            Inspector.Set(preview, "hideDynamic", AnimationCurve.Linear(0, 0, 1, 1));
            preview.gameObject.SetActive(true);
            var slot = new Slot(root.transform);
            bool hidden = false;
            // With nothing shown, the callback runs at once, as asserted next.
            preview.OnNextHidden(() => hidden = true);
            // Nothing shown: told at once.
            Assert.True(hidden);

            preview.Setup(slot);
            Assert.True(preview.IsShown);
            Assert.True(slot.PaymentRoot.gameObject.activeSelf);
            // The helper steps frames of 0.02 and is true once the condition holds.
            Assert.True(AssetBundlePipelineTests.RunFrames(() => slot.steps.Contains("after shown"), 0.02f));
            Assert.Equal(new[] { "before shown", "after shown" }, slot.steps);
            // While shown, the item is scaled to 1.7; after the hide it is back to 1.
            Assert.Equal(1.7f, slot.PreviewRoot.transform.localScale.x, 3);
            // The price is hidden only while the preview is shown.
            Assert.False(slot.PriceRoot.gameObject.activeSelf);

            hidden = false;
            // A new callback is registered, since the earlier one was already told.
            preview.OnNextHidden(() => hidden = true);
            slot.HidePreview();
            // A buyable item's price comes back.
            Assert.True(slot.PriceRoot.gameObject.activeSelf);
            Assert.True(AssetBundlePipelineTests.RunFrames(() => hidden, 0.02f));
            Assert.False(preview.IsShown);
            Assert.Equal(1f, slot.PreviewRoot.transform.localScale.x, 3);
            Assert.False(slot.PaymentRoot.gameObject.activeSelf);
            Assert.Equal(new[] { "before shown", "after shown", "before hide", "after hide" }, slot.steps);

            Engine.Shutdown();
        }
    }
}
