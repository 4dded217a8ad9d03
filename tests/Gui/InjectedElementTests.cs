using Assets.Code;
using Assets.Code.Enums;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Content.Item.Booster;
using Assets.Code.Model.Duels;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using Assets.Code.View.Elements;
using Assets.Code.View.Elements.Buffs;
using Dallato;
using Dallato.Input.Events;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests.Gui
{
    /// <summary>
    /// Elements put in place by their templated injectors and set up from a model.
    /// </summary>
    public class InjectedElementTests
    {
        internal static T Child<T>(GameObject parent, string name) where T : Component
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            // For Widget, the single AddComponent below supplies it; every other child gets a
            // Widget first.
            if (typeof(T) != typeof(Widget))
                go.AddComponent<Widget>();
            return go.AddComponent<T>();
        }

        internal static TInjector Injector<TInjector>(GameObject prefab, string field = null, object value = null) where TInjector : Component
        {
            var holder = new GameObject("injector");
            holder.SetActive(false);
            var injector = holder.AddComponent<TInjector>();
            Inspector.Set(injector, "prefab", prefab);
            if (field != null)
                Inspector.Set(injector, field, value);
            holder.SetActive(true);
            return injector;
        }

        [Fact]
        public void ABoostersInsideCardShowsTheCardsOfItsRarityTheBoosterHoldsAtLeastAndHidesWithoutThem()
        {
            new GameObject("Game").AddComponent<Game>();
            var prefab = new GameObject("inside card");
            var element = prefab.AddComponent<BoosterCardInsideElement>();
            Inspector.Set(element, "icon", Child<AssetBundleSpriteQuadContent>(prefab, "icon"));
            Inspector.Set(element, "amountText", Child<TextContent>(prefab, "amount"));
            // Both injectors share one prefab and differ only in the rarity they show.
            var rare = Injector<BoosterCardInsideElementInjector>(prefab, "rarity", RarityEnum.RARE);
            var epic = Injector<BoosterCardInsideElementInjector>(prefab, "rarity", RarityEnum.EPIC);

            var group = new LureGroupMsg { fishery = new FisheryConditionMsg() };
            // The rare count sums across groups: 2 + 1 = 3. The common entry does not count toward
            // it, and no group guarantees epic.
            group.guaranteedRanks.Add(new GuaranteedRankMsg { rank = RarityEnumProto.RARE, amount = 2 });
            group.guaranteedRanks.Add(new GuaranteedRankMsg { rank = RarityEnumProto.COMMON, amount = 5 });
            var second = new LureGroupMsg { fishery = new FisheryConditionMsg() };
            second.guaranteedRanks.Add(new GuaranteedRankMsg { rank = RarityEnumProto.RARE, amount = 1 });
            var msg = new BoosterParamsMsg { id = "booster" };
            msg.lureGroups.Add(group);
            msg.lureGroups.Add(second);
            // Empty lure, fishery and rod tables are enough, because only the guaranteed ranks are
            // read.
            var booster = new BoosterParamsContentModel(msg, new Dictionary<string, Assets.Code.Model.Content.Item.Lure.LureContentModel>(),
                new Dictionary<string, Assets.Code.Model.Content.FisheryContentModel>(), new Dictionary<string, Assets.Code.Model.Content.Item.Gear.PredefinedRodContentModel>());

            rare.Setup(booster);
            epic.Setup(booster);

            Assert.True(rare.gameObject.activeSelf);
            Assert.Equal("3", rare.Component.GetComponentsInChildren<TextContent>(true).Single().Text);
            Assert.Equal("rareCardReward", rare.Component.GetComponentInChildren<AssetBundleSpriteQuadContent>(true).AssetBundleEntryModel.AssetName);
            // With no epic cards guaranteed, the epic injector hides its own object.
            Assert.False(epic.gameObject.activeSelf);

            Engine.Shutdown();
        }

        [Fact]
        public void AStarsPanelLightsAsManyOfItsStarsAsItIsGiven()
        {
            var starPrefab = new GameObject("star");
            var star = starPrefab.AddComponent<LevelStarElement>();
            Inspector.Set(star, "activeStateSwitch", starPrefab.AddComponent<ToggleStateSwitch>());
            // The three injectors share one prefab, and each gets its own instance with its own
            // switch.
            var stars = Enumerable.Range(0, 3).Select(i => Injector<LevelStarElementInjector>(starPrefab)).ToArray();
            var panel = new GameObject("stars").AddComponent<LureStarsPanel>();
            Inspector.Set(panel, "stars", stars);

            // Setup(2) lights the first two stars in order and turns the rest off.
            panel.Setup(2);
            Assert.Equal(new[] { ToggleStateSwitch.State.ON, ToggleStateSwitch.State.ON, ToggleStateSwitch.State.OFF },
                stars.Select(s => s.Component.GetComponent<ToggleStateSwitch>().Current));

            panel.Setup(0);
            Assert.All(stars, s => Assert.Equal(ToggleStateSwitch.State.OFF, s.Component.GetComponent<ToggleStateSwitch>().Current));

            Engine.Shutdown();
        }

        [Fact]
        public void ABadgeShowsTheSumOfItsNotificationsUpToItsMaximumAndHidesAtZero()
        {
            var prefab = new GameObject("badge");
            var element = prefab.AddComponent<NotificationElement>();
            Inspector.Set(element, "amountText", Child<TextContent>(prefab, "amount"));
            Inspector.Set(element, "badgeVisibility", prefab.AddComponent<ElementVisibilityStateSwitch>());
            var badge = Injector<NotificationElementInjector>(prefab, "maxValue", 9).Component;
            var text = badge.GetComponentInChildren<TextContent>(true);
            var visibility = badge.GetComponent<ElementVisibilityStateSwitch>();
            var messages = new SimpleAmountNotification(3);
            var gifts = new SimpleAmountNotification(0);

            // The badge shows the sum of its notifications: 3 + 0 = 3.
            badge.SetNotifications(new AmountNotification[] { messages, gifts });
            Assert.True(visibility.Visible);
            Assert.Equal("3", text.Text);

            // 3 + 8 = 11 is over the maximum of 9, so 9 is shown.
            gifts.SetAmount(8);
            Assert.Equal("9", text.Text);

            // A total of zero hides the badge.
            messages.SetAmount(0);
            gifts.SetAmount(0);
            Assert.False(visibility.Visible);

            // Setup replaces the earlier notifications, so later changes to them no longer count:
            // 5 is ignored and 1 is shown.
            badge.Setup(new SimpleAmountNotification(1));
            messages.SetAmount(5);
            Assert.Equal("1", text.Text);

            Engine.Shutdown();
        }

        [Fact]
        public void ATapOnADuelBuffSlotOpensTheMinimenuAtItsPositionWhoseButtonsReportTheBuff()
        {
            var prefab = new GameObject("buff slot");
            var element = prefab.AddComponent<DuelBuffSlotElement>();
            Inspector.Set(element, "icon", Child<AssetBundleSpriteQuadContent>(prefab, "icon"));
            Inspector.Set(element, "amountText", Child<TextContent>(prefab, "amount"));
            Inspector.Set(element, "equippedStateSwitch", prefab.AddComponent<ToggleStateSwitch>());
            Inspector.Set(element, "slotButton", Child<Assets.Code.Gui.Button>(prefab, "slot"));
            Inspector.Set(element, "buyButton", Child<Assets.Code.Gui.Button>(prefab, "buy"));
            Inspector.Set(element, "equipButton", Child<Assets.Code.Gui.Button>(prefab, "equip"));
            Inspector.Set(element, "minimenus", new[] { Child<Widget>(prefab, "left").gameObject, Child<Widget>(prefab, "center").gameObject, Child<Widget>(prefab, "right").gameObject });
            // LEFT selects the "left" minimenu, the first in the list.
            var slot = Injector<DuelBuffSlotElementInjector>(prefab, "minimenuPosition", DuelBuffSlotElement.MinimenuPosition.LEFT).Component;
            var buff = BuffModel.CreateFromContentModel(new Assets.Code.Model.Content.Item.Buff.BuffContentModel(new BuffMsg { id = "bait" }), 4);
            var equipped = new List<BuffModel>();
            var bought = new List<BuffModel>();
            slot.buffEquiped += b => equipped.Add(b);
            slot.buffBought += b => bought.Add(b);
            // Finds a child by name, including inactive ones, because the minimenus start hidden.
            System.Func<string, GameObject> part = name => slot.GetComponentsInChildren<Widget>(true).Single(w => w.name == name).gameObject;
            System.Action<string> press = name => Util.GetGestureHandlers(part(name)).tap.Invoke(new TapInfo());

            slot.Setup(buff, new EquipmentModel());
            // The amount text shows the buff's count of 4.
            Assert.Equal("4", slot.GetComponentsInChildren<TextContent>(true).Single().Text);
            Assert.False(part("left").activeSelf);

            press("slot");
            Assert.True(part("left").activeSelf);
            Assert.False(part("center").activeSelf);

            // Equip reports the buff and closes the minimenu.
            press("equip");
            Assert.Equal(new[] { buff }, equipped);
            Assert.False(part("left").activeSelf);

            // Buy still reports the buff after the minimenu has closed.
            press("buy");
            Assert.Equal(new[] { buff }, bought);

            Engine.Shutdown();
        }

        [Fact]
        public void TheOpponentActionPanelShowsEachArrivingActionUntilItIsReset()
        {
            using (var session = new Tests.Content.GameSession())
            {
                session.LoadBundledContent();
                var prefab = new GameObject("opponent action");
                var element = prefab.AddComponent<OpponentActionPanel>();
                Inspector.Set(element, "actionVisibility", prefab.AddComponent<ElementVisibilityStateSwitch>());
                Inspector.Set(element, "successStateSwitch", prefab.AddComponent<ToggleStateSwitch>());
                Inspector.Set(element, "fishName", Child<LockitTextContent>(prefab, "fish"));
                Inspector.Set(element, "pointsText", Child<TextContent>(prefab, "points"));
                var panel = Injector<OpponentActionPanelInjector>(prefab).Component;
                var visibility = panel.GetComponent<ElementVisibilityStateSwitch>();
                var success = panel.GetComponent<ToggleStateSwitch>();
                // The duel is built straight from the content, with no matching.
                var duel = new DuelModel(session.Game.content);

                panel.Setup(duel);
                Assert.False(visibility.Visible);

                duel.OpponentAction.NotifyOpponentAction(new OpponentFishingAction());
                Assert.True(visibility.Visible);
                // A default action is not a success, so the switch reads OFF.
                Assert.Equal(ToggleStateSwitch.State.OFF, success.Current);

                // Reset hides the panel and also stops it showing actions that arrive afterwards.
                panel.Reset();
                Assert.False(visibility.Visible);
                duel.OpponentAction.NotifyOpponentAction(new OpponentFishingAction());
                Assert.False(visibility.Visible);
            }
        }
    }
}
