using System.Linq;
using Assets.Code.Gui;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Content.Item.Lure;
using Assets.Code.Model.Events.ShortEvents;
using Assets.Code.Model.Player;
using Assets.Code.Utils;
using Assets.Code.View.Elements;
using Assets.Code.View.Elements.Event;
using Assets.Code.View.Elements.Gear;
using Dallato;
using Dallato.Input.Events;
using Tests.Clans;
using Tests.Content;
using Tests.Gui;
using static Tests.Gui.InjectedElementTests;
using UnityEngine;
using Xunit;

namespace Tests.Views
{
    /// <summary>
    /// Elements set up from the player's and the content's models (the bundled content and the server stand-in's
    /// player), put in place by their injectors from prefabs whose references are set as the editor sets them.
    /// </summary>
    public class ModelElementTests
    {
        /// <summary>
        /// Loads the bundled content and hands the login reply to the player manager alone, rather
        /// than through the session's login; returns the player.
        /// </summary>
        internal static PlayerModel LoggedInPlayer(GameSession session)
        {
            session.LoadBundledContent();
            session.Game.PlayerManager.OnLoginReply(session.LoginReply());
            return session.Game.PlayerManager.Player;
        }

        [Fact]
        public void ARodsPropertyShowsInItsSlotAndItsLevelsBasicValuesInTheirPanel()
        {
            using (var session = new GameSession())
            {
                RodModel rod = LoggedInPlayer(session).Backpack.GetRod(7);

                var slotPrefab = new GameObject("property slot");
                var slotElement = slotPrefab.AddComponent<RodPropertySlotElement>();
                Inspector.Set(slotElement, "isPropertyStateSwitch", slotPrefab.AddComponent<ToggleStateSwitch>());
                Inspector.Set(slotElement, "icon", Child<AssetBundleSpriteQuadContent>(slotPrefab, "icon"));
                Inspector.Set(slotElement, "description", Child<TextContent>(slotPrefab, "description"));
                Inspector.Set(slotElement, "valueText", Child<TextContent>(slotPrefab, "value"));
                var slot = Injector<RodPropertySlotElementInjector>(slotPrefab).Component;

                slot.Setup(rod.GetProperty("prop_dps"));

                var texts = slot.GetComponentsInChildren<TextContent>(true);
                // The property is set on the rod, so its switch is on.
                Assert.Equal(ToggleStateSwitch.State.ON, slot.GetComponent<ToggleStateSwitch>().Current);
                // The description shows its lockit id as it is, and the value shows as a
                // percentage.
                Assert.Equal("prop_dps_value", texts[0].Text);
                Assert.Equal("12%", texts[1].Text);
                Assert.Equal("dps", slot.GetComponentInChildren<AssetBundleSpriteQuadContent>(true).AssetBundleEntryModel.AssetName);

                var valuePrefab = new GameObject("basic property");
                var valueElement = valuePrefab.AddComponent<BasicRodPropertyElement>();
                Inspector.Set(valueElement, "propertyValue", Child<TextContent>(valuePrefab, "value"));
                Inspector.Set(valueElement, "button", valuePrefab.AddComponent<Button>());
                Inspector.Set(valueElement, "icon", Child<SpriteQuadContent>(valuePrefab, "icon"));
                var panel = new GameObject("basic properties").AddComponent<BasicRodProperties>();
                // Each of the panel's four fields gets its own injector of the same prefab.
                // Parenting them to the panel in this order is what gives the texts their order
                // below.
                foreach (string field in new[] { "dps", "criticalStrikeChance", "lineStrength", "strikeDamage" })
                {
                    var injector = Injector<BasicRodPropertyElementInjector>(valuePrefab);
                    injector.transform.SetParent(panel.transform, false);
                    Inspector.Set(panel, field, injector);
                }

                // Texts other tests loaded are dropped: the ids show as they are.
                Lockit.Setup("", new System.Collections.Generic.Dictionary<string, string>());
                panel.Setup(rod.CurrentLevel);

                // Level 2 of the lake rod: 20 damage a second, a 10% critical chance, 40 seconds of line, 10 a strike.
                Assert.Equal(new[] { "20", "10.0%", "40" + Lockit.GetLockit("seconds_shortcut"), "10" },
                    panel.GetComponentsInChildren<BasicRodPropertyElement>(true).Select(p => p.GetComponentInChildren<TextContent>(true).Text));
            }
        }

        [Fact]
        public void ABoostersGuaranteedLureShowsItsIconNameAndRarityFrame()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                // The wood booster guarantees a single lure.
                LureAmountContentModel pike = session.Game.content.GetBooster("booster_wood").DefaultParams.GuaranteedLuresContentModel.Lures.Single();

                var prefab = new GameObject("booster lure");
                var element = prefab.AddComponent<BoosterLureElement>();
                Inspector.Set(element, "icon", Child<AssetBundleSpriteQuadContent>(prefab, "icon"));
                Inspector.Set(element, "nameText", Child<TextContent>(prefab, "name"));
                Inspector.Set(element, "frame", Child<SpriteQuadContent>(prefab, "frame"));
                // The prefix comes before the lure's name, which goes on its own line.
                Inspector.Set(element, "prefix", "guaranteed");
                var lure = Injector<BoosterLureElementInjector>(prefab).Component;

                lure.Setup(pike);

                Assert.Equal("lure_up_1", lure.GetComponentInChildren<AssetBundleSpriteQuadContent>(true).AssetBundleEntryModel.AssetName);
                Assert.Equal("guaranteed:\npike_lure", lure.GetComponentsInChildren<TextContent>(true).Single().Text);
                // The frame is the only quad not from an asset bundle, and its color marks the
                // lure's rarity.
                Assert.Equal(Static.GetLureRarityColor(Assets.Code.Enums.LureRarity.COMMON), lure.GetComponentsInChildren<SpriteQuadContent>(true).Single(q => !(q is AssetBundleSpriteQuadContent)).Color);
            }
        }

        [Fact]
        public void AnEventDaysTabShowsItsStatusAndTitleCountsDownToItsEndOrALockedOneToItsStartAndAnOpenOneTakesPresses()
        {
            using (GameSession session = ClanGame.Start())
            {
                // Of the single event, the first interval is open and the second not yet started,
                // as the asserts below show.
                ClanGame.Run(session, session.Game.ShortEventManager.Refresh);
                ShortEventIntervalModel today = session.Game.ShortEventManager.AllEvents.Single().Intervals[0];
                ShortEventIntervalModel tomorrow = session.Game.ShortEventManager.AllEvents.Single().Intervals[1];

                // Builds a tab with a widget on its object and the references the editor sets,
                // then sets it up for the given day.
                EventTargetGroupTab Tab(ShortEventIntervalModel day)
                {
                    var go = new GameObject("tab");
                    go.AddComponent<Widget>();
                    var tab = go.AddComponent<EventTargetGroupTab>();
                    Inspector.Set(tab, "statusSwitch", go.AddComponent<LongEventTabStateSwitch>());
                    Inspector.Set(tab, "timerText", Child<TimerTextContent>(go, "timer"));
                    Inspector.Set(tab, "title", Child<TextContent>(go, "title"));
                    tab.Setup(day);
                    return tab;
                }
                int presses = 0;
                // Both tabs count presses, but only the open one is tapped.
                EventTargetGroupTab open = Tab(today), locked = Tab(tomorrow);
                open.clicked += b => presses++;
                locked.clicked += b => presses++;

                Assert.Equal(LongEventTabStateSwitch.State.ACTIVE, open.GetComponent<LongEventTabStateSwitch>().Current);
                // An open day counts down to its end, a locked one to its start.
                Assert.Equal(today.TimeToEnd.Timestamp, open.GetComponentInChildren<TimerTextContent>(true).Timestamp);
                // The title is the only text that is not the timer.
                Assert.Equal(Lockit.GetLockit(today.TranslationId, today.TranslationParameter), open.GetComponentsInChildren<TextContent>(true).Single(t => !(t is TimerTextContent)).Text);
                Assert.Equal(LongEventTabStateSwitch.State.START_IN, locked.GetComponent<LongEventTabStateSwitch>().Current);
                Assert.Equal(tomorrow.TimeToStart.Timestamp, locked.GetComponentInChildren<TimerTextContent>(true).Timestamp);

                Util.GetGestureHandlers(open.gameObject).tap.Invoke(new TapInfo());
                // One press, from the open tab.
                Assert.Equal(1, presses);
            }
        }
    
        [Fact]
        public void AFisheryCardShowsItsPlayerAndTheFisheryWithItsNumberAndPremiumState()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                session.Login(session.LoginReply());
                FisheryModel lake = session.Game.FisheryManager.GetFishery("lake");

                var go = new GameObject("fishery card");
                var card = go.AddComponent<FisheryCardElement>();
                Inspector.Set(card, "isFisherySideStateSwitch", go.AddComponent<ToggleStateSwitch>());
                var premium = Child<ToggleStateSwitch>(go, "premium");
                Inspector.Set(card, "isPremiumStateSwitch", premium);
                Inspector.Set(card, "playerName", Child<TextContent>(go, "player name"));
                // The fishery's name shows on both the front and the back of the card.
                Inspector.Set(card, "fisheryName", new[] { Child<TextContent>(go, "fishery name"), Child<TextContent>(go, "fishery name back") });
                Inspector.Set(card, "fisheryNumber", Child<TextContent>(go, "fishery number"));
                var player = Child<PlayerElement>(go, "player");
                Inspector.Set(player, "nameText", Child<TextContent>(player.gameObject, "name"));
                Inspector.Set(player, "levelText", Child<TextContent>(player.gameObject, "level"));
                Inspector.Set(card, "playerElement", player);

                card.Setup(lake);

                PlayerProfileModel profile = session.Game.PlayerManager.Player.Profile;
                string Text(string name) => go.GetComponentsInChildren<TextContent>(true).Single(t => t.name == name).Text;
                // The number shown is the fishery's index plus one, so index 0 shows as 1.
                Assert.Equal((profile.Name, "lake", "lake", (lake.Content.Index + 1).ToString()),
                    (Text("player name"), Text("fishery name"), Text("fishery name back"), Text("fishery number")));
                Assert.Equal((profile.Name, profile.Level.ToString()), (Text("name"), Text("level")));
                // The premium switch follows the fishery's gear.
                Assert.Equal(lake.ExtendedGearModel.IsPremium ? ToggleStateSwitch.State.ON : ToggleStateSwitch.State.OFF, premium.Current);

                // Forcing premium turns the switch on, whatever the gear.
                card.ForcePremium(true);
                Assert.Equal(ToggleStateSwitch.State.ON, premium.Current);
            }
        }
    
        [Fact]
        public void ALureCardToAssignShowsItsThumbnailFishLevelAndRarityAndReportsTheLureWhenPressed()
        {
            using (var session = new GameSession())
            {
                LureModel pike = LoggedInPlayer(session).Backpack.GetLure("pike_lure");

                var thumbnailPrefab = new GameObject("thumbnail");
                Inspector.Set(thumbnailPrefab.AddComponent<LureCardThumbnailElement>(), "icon", Child<AssetBundleSpriteQuadContent>(thumbnailPrefab, "icon"));
                var go = new GameObject("lure card");
                // The object stays inactive until every reference is set, so its components wake
                // only after that.
                go.SetActive(false);
                var card = go.AddComponent<LureCardAssignElement>();
                var thumbnail = Injector<LureCardThumbnailElementInjector>(thumbnailPrefab);
                Inspector.Set(card, "thumbnail", thumbnail);
                Inspector.Set(card, "button", go.AddComponent<Button>());
                Inspector.Set(card, "isSelectedStateSwitch", go.AddComponent<ToggleStateSwitch>());
                Inspector.Set(card, "fishName", Child<LockitTextContent>(go, "fish"));
                var level = Child<LevelPanel>(go, "level");
                Inspector.Set(level, "levelText", Child<TextContent>(level.gameObject, "level text"));
                var maxLevel = Child<ToggleStateSwitch>(level.gameObject, "max level");
                Inspector.Set(level, "isMaxLevelStateSwitch", maxLevel);
                var frame = Child<SpriteQuadContent>(level.gameObject, "frame");
                Inspector.Set(level, "frame", frame);
                Inspector.Set(card, "level", level);
                go.SetActive(true);
                LureModel reported = null;
                // The callback keeps the lure the card reports.
                card.selected = lure => reported = lure;

                card.Setup(pike);

                // The pike card is at its first of three levels, a common lure of the pike.
                Assert.Same(pike.Content.SmallIcon, thumbnail.Component.GetComponentInChildren<AssetBundleSpriteQuadContent>(true).AssetBundleEntryModel);
                Assert.Equal("pike", go.transform.Find("fish").GetComponent<LockitTextContent>().L);
                Assert.Equal("1", level.GetComponentsInChildren<TextContent>(true).Single(t => t.name == "level text").Text);
                // Level 1 of 3 is not the maximum.
                Assert.Equal(ToggleStateSwitch.State.OFF, maxLevel.Current);
                Assert.Equal(Static.GetLureRarityColor(Assets.Code.Enums.LureRarity.COMMON), frame.Color);

                // A tap on the card's own object reports its lure.
                Util.GetGestureHandlers(go).tap.Invoke(new TapInfo());
                Assert.Same(pike, reported);
            }
        }
    }
}
