using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Gui;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Model;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;
using Assets.Code.View.Elements;
using Dallato;
using Dallato.Input.Events;
using Tests.Content;
using Tests.Gui;
using UnityEngine;
using Xunit;

namespace Tests.Views
{
    public class PackElementTests
    {
        /// <summary>A pack element injector bound to a prefab with the element's name and amount texts (and icon).</summary>
        private static IconPackElementInjector PackElement(string name, bool withIcon = false)
        {
            // The element's serialized fields are filled by name through Inspector, so these
            // strings must match the field names in PackElement.
            var prefab = new GameObject(name);
            var element = prefab.AddComponent<PackElement>();
            var nameText = new GameObject("name").AddComponent<LockitTextContent>();
            nameText.transform.SetParent(prefab.transform);
            var amountText = new GameObject("amount").AddComponent<RewardAmountTextContent>();
            amountText.transform.SetParent(prefab.transform);
            Inspector.Set(element, "nameText", nameText);
            Inspector.Set(element, "amountText", amountText);
            // Only the booster test needs the icon, because its tap handlers live on the icon's
            // game object.
            if (withIcon)
            {
                var icon = new GameObject("icon").AddComponent<AssetBundleSpriteQuadContent>();
                icon.transform.SetParent(prefab.transform);
                Inspector.Set(element, "icon", icon);
            }

            return InjectedElementTests.Injector<IconPackElementInjector>(prefab);
        }

        private static string Shown(IconPackElementInjector injector)
        {
            // The shown text is the name and the amount joined by a space, such as "Coins 50".
            // Passing true lets inactive children be found too.
            return injector.Component.GetComponentInChildren<LockitTextContent>(true).Text + " " +
                injector.Component.GetComponentInChildren<RewardAmountTextContent>(true).Text;
        }

        [Fact]
        public void AClaimedRewardsElementsShowTheirNamesAndAmountsInOrderAndTheSpareElementsHide()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                session.Login(session.LoginReply());
                // Lockit is static, so this setup holds only the two keys the names need and is
                // replaced with an empty one at the end.
                Lockit.Setup("en", new Dictionary<string, string> { { "soft_currency", "Coins" }, { "hard_currency", "Gems" } });
                ClaimableRewardModel reward = session.Game.RewardManager.Create(new RewardInfo { rewardId = "reward_gems", sc = 30 });
                // There are four elements for three expected entries, so the fourth is the spare
                // that must end up inactive.
                var elements = Enumerable.Range(0, 4).Select(i => PackElement("element " + i)).ToList();

                Assets.Code.Gui.PackElement.SetupElements(elements, reward);

                // The reward's own sc of 30 comes last, after the two entries shown before it.
                Assert.Equal(new[] { "Coins 50", "Gems 10", "Coins 30" }, elements.Take(3).Select(Shown));
                Assert.True(elements.Take(3).All(e => e.gameObject.activeSelf));
                Assert.False(elements[3].gameObject.activeSelf);
                // An empty setup is put back so that later tests do not see these keys.
                Lockit.Setup("", new Dictionary<string, string>());
            }
        }

        [Fact]
        public void ATapOnABoostersIconAsksItsWindowForThePopupWithTheParamsOfThePlayersFisheryElseOfTheLeague()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                session.Login(session.LoginReply());
                var profile = session.Game.PlayerManager.Player.Profile;
                var window = new GameObject("window").AddComponent<Window>();
                var injector = PackElement("booster", true);
                // The element sits under the window, which is the one the tap is expected to ask.
                injector.transform.SetParent(window.transform);
                var asked = new List<BoosterPopupModel>();
                // The list gathers the popup models in tap order, one for each tap.
                window.boosterTapped += asked.Add;
                var booster = session.Game.content.GetPackElement(PackElementType.BOOSTER, "booster_wood");
                injector.Component.Setup(new PackAmountElementContentModel(booster, 1, null));
                GameObject shownIcon = injector.Component.GetComponentInChildren<AssetBundleSpriteQuadContent>(true).gameObject;

                // At level 3 the lake is the last unlocked fishery, and the booster has params for it.
                profile.Update(new PlayerProfile { level = 3, leagueId = "league_silver" });
                shownIcon.GetGestureHandlers().tap.Invoke(new TapInfo());
                // At level 1 the river is the last unlocked fishery; the booster has no params for it: the league's count.
                profile.Update(new PlayerProfile { level = 1, leagueId = "league_silver" });
                shownIcon.GetGestureHandlers().tap.Invoke(new TapInfo());

                // The first tap takes the lake's params at level 3, and the second falls back to
                // the league's.
                Assert.Equal(new[] { "params_basic", "params_rods" }, asked.Select(m => m.BoosterParams.Id));
            }
        }
    }
}
