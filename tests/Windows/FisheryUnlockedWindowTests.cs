using System.Collections.Generic;
using Assets.Code.Gui;
using Assets.Code.Model.Player;
using Assets.Code.View.Windows;
using Dallato;
using Dallato.Input.Events;
using Tests.Content;
using Tests.Gui;
using Xunit;

namespace Tests.Windows
{
    /// <summary>
    /// The unlocked window names its fishery and the first of its reward boosters, and hides the
    /// booster when there is none. Its go-to button raises goToNextFishery.
    /// </summary>
    public class FisheryUnlockedWindowTests
    {
        [Fact]
        public void TheUnlockedFisheryShowsItsFirstRewardBoosterOrNone()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                session.Login(session.LoginReply());
                var window = Prefab.Make<FisheryUnlockedWindow>();
                window.gameObject.SetActive(true);
                bool go = false;
                window.goToNextFishery += () => go = true;
                var lake = session.Game.FisheryManager.GetFishery("lake");
                var booster = session.Game.PlayerManager.Player.Backpack.GetBooster("booster_wood");
                var boosterName = Inspector.Get<LockitTextContent>(window, "boosterName");

                // Only the first booster is shown, so the null after it must be ignored.
                window.Setup(new FisheryUnlockedWindow.Model { UnlockedFishery = lake, RewardBoosters = new List<BoosterModel> { booster, null } });
                Assert.Equal(("lake", "booster_wood"), (Inspector.Get<LockitTextContent>(window, "fisheryName").Text, boosterName.Text));
                Assert.True(boosterName.gameObject.activeSelf);

                // An empty booster list must hide both the booster's name and its icon.
                window.Setup(new FisheryUnlockedWindow.Model { UnlockedFishery = lake, RewardBoosters = new List<BoosterModel>() });
                Assert.False(boosterName.gameObject.activeSelf);
                Assert.False(Inspector.Get<Assets.Code.Gui.AssetBundleObjects.AssetBundleSpriteQuadContent>(window, "boosterIcon").gameObject.activeSelf);

                Util.GetGestureHandlers(Inspector.Get<ButtonInjector>(window, "goToFisheryButton").Component.gameObject).tap.Invoke(new TapInfo());
                Assert.True(go);
            }
        }
    }
}
