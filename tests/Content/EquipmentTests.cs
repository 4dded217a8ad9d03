using System;
using Assets.Code.Controllers.Animations;
using Assets.Code.Managers;
using Assets.Code.Model.Proto;
using Tests.AssetBundles;
using UnityEngine;
using Xunit;

namespace Tests.Content
{
    public class EquipmentTests : IDisposable
    {
        private readonly BundleServer bundles = new BundleServer();

        public EquipmentTests()
        {
            foreach (string name in new[] { "gear/rod_basic", "gear/line_basic", "gear/rod_lake_2", "gear/line_rod_2", "lures/lure_up_1" })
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
                equipment.WaitForEquipment(() => waited = true);

                session.Login(session.LoginReply());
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
        public void WithItsRodsUnlockedTheGearShowsTheEquippedRodAtItsLevel()
        {
            using (var session = Start())
            {
                LoginReply reply = session.LoginReply();
                reply.extendedGears.extendedGears[0].rodsFullyUnlocked = true;

                session.Login(reply);
                session.RunFramesUntil(() => session.Game.EquipmentManager.IsEquipmentLoaded);

                Assert.Equal(("rod_lake_2", "line_rod_2"), (session.Game.EquipmentManager.ExtendedGear.name, session.Game.EquipmentManager.Line.name));
            }
        }
    }
}
