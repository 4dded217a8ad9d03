using System;
using System.Collections.Generic;
using Assets.Code.Controllers.Animations;
using Assets.Code.Managers;
using Assets.Code.Model.Proto;
using Tests.AssetBundles;
using UnityEngine;
using Xunit;

namespace Tests.Content
{
    /// <summary>
    /// Serves the asset bundles the equipment load fetches; xUnit builds a new instance per test,
    /// so each test gets its own server, disposed after it.
    /// </summary>
    public class EquipmentTests : IDisposable
    {
        private readonly BundleServer bundles = new BundleServer();

        public EquipmentTests()
        {
            // Only these bundles are served: the basic, premium and unlocked rod with their lines,
            // and the one lure.
            foreach (string name in new[] { "gear/rod_basic", "gear/line_basic", "gear/rod_lake_2", "gear/line_rod_2", "gear/rod_premium", "gear/line_premium", "lures/lure_up_1" })
            {
                bundles.Add(name);
            }
        }

        public void Dispose()
        {
            bundles.Dispose();
        }

        private GameSession Start()
        {
            // The asset bundle manager is pointed at the local server when the game is built,
            // before content loads.
            var session = new GameSession(game => game.AssetBundleManager.Setup(RuntimePlatform.LinuxPlayer, bundles.Url));
            session.LoadBundledContent();
            return session;
        }

        [Fact]
        public void TheEquippedGearLineAndLureAreLoadedIntoTheFisherySceneWhileTheThrobberShows()
        {
            using (var session = Start())
            {
                EquipmentManager equipment = session.Game.EquipmentManager;
                bool waited = false;
                // Registered before login, so the callback is shown to run once loading ends.
                equipment.WaitForEquipment(() => waited = true);

                session.Login(session.LoginReply());
                // The throbber shows as soon as login starts the load and is gone once it ends.
                Assert.True(session.Game.WindowManager.HasThrobber);

                session.RunFramesUntil(() => equipment.IsEquipmentLoaded);

                Assert.True(waited);
                Assert.False(session.Game.WindowManager.HasThrobber);
                Assert.Equal(("rod_basic", "line_basic", "lure_up_1"), (equipment.ExtendedGear.name, equipment.Line.name, equipment.Lure.name));
                Transform scene = session.Game.FisheryManager.FisheryAnimationController.transform.parent;
                Assert.Same(scene, equipment.ExtendedGear.transform.parent);
                Assert.Same(scene, equipment.Line.transform.parent);
                // The lure hangs from the rod.
                Assert.Same(equipment.RodAnimationController.LureBoneTransform, equipment.Lure.transform.parent);
                Assert.NotNull(equipment.Lure.GetComponent<LureAnimationController>());
            }
        }

        [Fact]
        public void TheEquippedGearTurningPremiumReloadsGearAndLineButKeepsTheLure()
        {
            using (var session = Start())
            {
                EquipmentManager equipment = session.Game.EquipmentManager;
                session.Login(session.LoginReply());
                session.RunFramesUntil(() => equipment.IsEquipmentLoaded);
                GameObject lure = equipment.Lure;

                var gears = new ExtendedGearsInfo();
                gears.extendedGears.Add(new ExtendedGear { id = "gear_basic", isPremium = true });
                // Marking gear_basic premium swaps the rod and line bundles but not the lure.
                session.Game.PlayerManager.Player.Backpack.Update(null, gears, new List<ActivationElementCollectionInfo>(), session.Game.content);
                // The gear is unloaded at once, before any frame runs.
                Assert.False(equipment.IsExtendedGearLoaded);
                session.RunFramesUntil(() => equipment.IsEquipmentLoaded);

                Assert.Equal(("rod_premium", "line_premium"), (equipment.ExtendedGear.name, equipment.Line.name));
                // The same lure object, not a reloaded copy, now hangs from the new rod's lure
                // bone.
                Assert.Same(lure, equipment.Lure);
                Assert.Same(equipment.RodAnimationController.LureBoneTransform, lure.transform.parent);
            }
        }

        [Fact]
        public void WithItsRodsUnlockedTheGearShowsTheEquippedRodAtItsLevel()
        {
            using (var session = Start())
            {
                LoginReply reply = session.LoginReply();
                // With its rods unlocked the gear shows the equipped rod at its level, loading
                // rod_lake_2 instead of rod_basic.
                reply.extendedGears.extendedGears[0].rodsFullyUnlocked = true;

                session.Login(reply);
                session.RunFramesUntil(() => session.Game.EquipmentManager.IsEquipmentLoaded);

                Assert.Equal(("rod_lake_2", "line_rod_2"), (session.Game.EquipmentManager.ExtendedGear.name, session.Game.EquipmentManager.Line.name));
            }
        }
    }
}
