using System.Collections.Generic;
using Assets.Code.Enums;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Duels;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;
using Assets.Code.View.Windows;
using Dallato;
using Tests.Content;
using Tests.Gui;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.Windows
{
    public class DuelMainscreenWindowTests
    {
        /// <summary>
        /// A layout lays out the widget it sits on.
        /// </summary>
        internal static void GiveLayoutsWidgets(Component root)
        {
            foreach (var layout in root.GetComponentsInChildren<PackLayout>(true))
            {
                // Inactive children get a widget too.
                layout.gameObject.AddComponent<Widget>();
            }
        }

        [Fact]
        public void TheDuelScreenShowsABuffSlotABuffOffersTheEquippedLuresFusionAsItChangesAndTheLeaveButtonLate()
        {
            using (var session = Duels.DuelTests.LoggedIn(100, 3))
            {
                var duels = session.Game.DuelsManager;
                duels.StartMatching(() => { });
                // The matched duel must be in progress before its lures and lifetime are read.
                session.RunFramesUntil(() => duels.Model != null && duels.Model.State == DuelState.IN_PROGRESS);
                PlayerModel player = session.Game.PlayerManager.Player;
                LureModel pike = player.Backpack.GetLure("pike_lure");

                // The window layer's object; only its tag is set.
                new GameObject("windows") { tag = WindowLayerUtils.GetWindowLayerTag(WindowLayer.WINDOW) };
                var sharedWindows = new GameObject("shared windows").AddComponent<SharedWindowManager>();
                var shared = Prefab.Make<DuelSharedWindow>();
                GiveLayoutsWidgets(shared);
                shared.gameObject.SetActive(true);
                // The shared window counts as already created with the manager.
                Inspector.Get<List<SharedWindow>>(sharedWindows, "createdWindows").Add(shared);
                var buffSlots = new[] { Prefab.Make<DuelBuffSlotElementInjector>(), Prefab.Make<DuelBuffSlotElementInjector>() };
                foreach (var slot in buffSlots)
                {
                    var template = Inspector.Get<GameObject>(slot, "prefab");
                    // Each slot's template gets its three minimenus, left, center and right.
                    Inspector.Set(template.GetComponent<Assets.Code.View.Elements.Buffs.DuelBuffSlotElement>(), "minimenus", new[] { new GameObject("left"), new GameObject("center"), new GameObject("right") });
                }
                var window = Prefab.Make<DuelMainscreenWindow>();
                // Two slots for one buff model.
                Inspector.Set(window, "buffInjectors", buffSlots);
                GiveLayoutsWidgets(window);
                window.gameObject.SetActive(true);

                window.Setup(new DuelMainscreenWindow.Model
                {
                    Duel = duels.Model,
                    Lures = duels.Model.FishLures,
                    BuffModels = new List<BuffModel> { player.Backpack.GetBuff("sonar") },
                    EquippedLure = pike,
                    Equipment = player.Equipment
                });

                // One buff fills the first slot; the second slot is hidden.
                Assert.Equal((true, false), (buffSlots[0].gameObject.activeSelf, buffSlots[1].gameObject.activeSelf));
                // Pike holds the 3 cards its second level needs; with 2 it has too few.
                var fuse = Inspector.Get<ContestMainscreenFuseButtonStateSwitch>(window, "fuseStateSwitch");
                Assert.Equal(ContestMainscreenFuseButtonStateSwitch.State.ON, fuse.Current);
                // Two cards, one short of the three needed.
                pike.Update(new Lure { id = "pike_lure", amount = 2, level = 0 });
                Assert.Equal(ContestMainscreenFuseButtonStateSwitch.State.OFF, fuse.Current);

                // The leave button shows the setting's 20 seconds before the duel's end.
                var leave = Inspector.Get<ElementVisibilityStateSwitch>(window, "leaveStateSwitch");
                Assert.Equal(ElementVisibilityStateSwitch.State.HIDDEN, leave.Current);
                // 21 seconds before the end: one second early, still hidden; two more seconds pass
                // the mark.
                Engine.Frame(duels.Model.LifeTime - 20 - 1);
                Assert.Equal(ElementVisibilityStateSwitch.State.HIDDEN, leave.Current);
                Engine.Frame(2);
                Assert.Equal(ElementVisibilityStateSwitch.State.VISIBLE, leave.Current);
                Object.DestroyImmediate(window.gameObject);
            }
        }
    }
}
