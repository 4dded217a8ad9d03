using System.Linq;
using Assets.Code.Gui;
using Assets.Code.View.Elements;
using Assets.Code.View.Windows;
using Dallato;
using Dallato.Input.Events;
using Tests.Content;
using Tests.Gui;
using UnityEngine;
using Xunit;

namespace Tests.Windows
{
    public class RodPropertyLotteryWindowTests
    {
        [Fact]
        public void TheRodsPropertiesEachGetASlotWhoseDrawIsTheWindowsAndTouchIsBlockedWhileDrawing()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                session.Login(session.LoginReply());
                // The rod with instance id 7 in the player's backpack.
                var rod = session.Game.PlayerManager.Player.Backpack.GetRod(7);

                var window = Prefab.Make<RodPropertyLotteryWindow>();
                var group = Inspector.Get<VirtualElementGroup>(window, "propertiesVirtualGroup");
                Inspector.Set(group, "viewport", null);
                // The slot's prefab is a widget, which the group lays out.
                Inspector.Get<GearWindowPropertyLotterySlotElement>(window, "elementPrefab").gameObject.AddComponent<Widget>();
                window.gameObject.SetActive(true);
                GearWindowPropertyLotterySlotElement drawn = null;
                window.valueDrawClicked += slot => drawn = slot;

                window.Setup(rod);
                // Calling Setup a second time must not add a second set of slots. The check below
                // expects exactly one slot per property, in the rod's order.
                window.Setup(rod);
                var slots = group.elements.Select(e => group.GetGameObject(e).GetComponent<GearWindowPropertyLotterySlotElement>()).ToList();
                Assert.Equal(rod.Properties, slots.Select(s => s.Model));

                var draw = Inspector.Get<Assets.Code.Gui.TemplatedInjectors.PriceButtonInjector>(slots[1], "valueDrawButton");
                Util.GetGestureHandlers(draw.Component.gameObject).tap.Invoke(new TapInfo());
                // The draw button reports its own slot, not the window's first or a new one.
                Assert.Same(slots[1], drawn);

                var blocker = Inspector.Get<TouchBlocker>(window, "touchBlocker");
                window.SetTouchEnabled(false);
                // Turning touch off shows the blocker, and turning it back on hides it again.
                Assert.True(blocker.gameObject.activeSelf);
                window.SetTouchEnabled(true);
                Assert.False(blocker.gameObject.activeSelf);
                Object.DestroyImmediate(window.gameObject);
            }
        }
    }
}
