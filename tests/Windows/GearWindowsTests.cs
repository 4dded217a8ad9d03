using System.Collections.Generic;
using System.Linq;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Messages;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.View.Elements;
using Assets.Code.View.Elements.Gear;
using Assets.Code.View.Panels;
using Assets.Code.Utils;
using Assets.Code.View.Windows;
using Dallato;
using Dallato.Input.Events;
using Tests.Content;
using Tests.Gui;
using UnityEngine;
using Xunit;

namespace Tests.Windows
{
    /// <summary>
    /// The gear windows' own logic, on windows given the children their fields name (their prefabs are not written),
    /// with the bundled content and the server's player, whose gear has one perk slot, holding a pike perk.
    /// </summary>
    public class GearWindowsTests
    {
        /// <summary>
        /// A drawn perk with a single fish-weight effect of 0.05, built on the session's content.
        /// The shuffled id tells drawn perks apart.
        /// </summary>
        private static ShuffledPerkModel Drawn(GameSession session, string id, string perkId)
        {
            var perk = new PerkInSlot { perkId = perkId };
            perk.perkEffects.Add(new PerkEffectInfo { perkType = "GPE_FISH_WEIGHT", effect = 0.05f });
            return new ShuffledPerkModel(new ShuffledPerk { shuffledId = id, info = perk }, session.Game.content);
        }

        /// <summary>
        /// The group lays out every entry (no viewport) with the widget its prefab is given.
        /// </summary>
        private static VirtualElementGroup LaidOutGroup(Component owner, string group, string prefab)
        {
            // With no viewport, the group lays out every entry rather than only those in view.
            var virtualGroup = Inspector.Get<VirtualElementGroup>(owner, group);
            Inspector.Set(virtualGroup, "viewport", null);
            var prefabObject = Inspector.Get<Component>(owner, prefab).gameObject;
            // The widget is added only once, because two groups may share one prefab, as both
            // groups of the gear perks panel share "elementPrefab".
            if (prefabObject.GetComponent<Widget>() == null)
            {
                prefabObject.AddComponent<Widget>();
            }
            return virtualGroup;
        }

        [Fact]
        public void TheConfirmPopupConfirmsTheDrawnPerkOrTheOnePickedFromSeveralAndCancelsForTheOldOne()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                session.Login(session.LoginReply());
                var gear = session.Game.PlayerManager.Player.Backpack.GetExtendedGear("gear_basic");
                var root = new GameObject("Root").AddComponent<Root>();
                var popup = Prefab.Make<ExtendedGearWindowConfirmPopup>();
                var multiple = Inspector.Get<SelectMultiplePerkPanel>(popup, "multiplePerkPanel");
                var drawnPerks = LaidOutGroup(multiple, "perksVirtualGroup", "perkPrefab");
                // The shuffle button's price lies deeper than the popup's made children reach: it is made on its own.
                var shuffleButtons = Inspector.Get<PerkShuffleButtonsPanel>(popup, "shuffleButtons");
                // The popup's own made children stop short of the price, so a separately made
                // panel stands in as the button prefab.
                Inspector.Set(shuffleButtons, "buttonPrefab", Prefab.Make<Assets.Code.View.Elements.Perk.PerkShufflePanel>());
                LaidOutGroup(shuffleButtons, "buttonsVirtualGroup", "buttonPrefab");
                Inspector.Get<PackLayout>(popup, "perksToChooseLayout").gameObject.AddComponent<Widget>();
                popup.gameObject.SetActive(true);
                ShuffledPerkModel confirmed = null;
                bool cancelled = false;
                popup.confirm += perk => confirmed = perk;
                popup.cancel += () => cancelled = true;
                popup.Setup(new ExtendedGearWindowConfirmPopup.Model { SlotModel = gear.PerkSlots[0], OtherSlots = gear.Perks });

                Assets.Code.Model.Content.Item.ExtendedGear.ExtendedGearShuffleContentModel shuffled = null;
                popup.shuffle += shuffle => shuffled = shuffle;
                var buttons = Inspector.Get<VirtualElementGroup>(shuffleButtons, "buttonsVirtualGroup");
                // Single throws unless the gear offers exactly one shuffle, which gives exactly
                // one shuffle button.
                var shuffleButton = Inspector.Get<PriceButtonInjector>(buttons.GetGameObject(buttons.elements.Single()).GetComponent<Assets.Code.View.Elements.Perk.PerkShufflePanel>(), "shuffleButton");

                var duel = Drawn(session, "s1", "perk_duel");
                // A started draw must hold back the shuffle tap until the draw is finished.
                popup.StartLotteryAnimation();
                // No second shuffle while a draw runs.
                Util.GetGestureHandlers(shuffleButton.Component.gameObject).tap.Invoke(new TapInfo());
                Assert.Null(shuffled);
                popup.FinishLotteryAnimation(new List<ShuffledPerkModel> { duel });
                // The drawn perk flies into the new perk's slot.
                var newPerk = Inspector.Get<ExtendedGearPerkSlotElementInjector>(popup, "newPerk").Component;
                // The drawn perk reaches the new perk's slot only after some frames, so confirming
                // any earlier would confirm the wrong model.
                session.RunFramesUntil(() => newPerk.Model == duel);
                ButtonTests.Press(Inspector.Get<ButtonInjector>(popup, "newPerkButton").Component);
                Assert.Same(duel, confirmed);
                // Once the draw has finished, a tap passes on the gear's single shuffle.
                Util.GetGestureHandlers(shuffleButton.Component.gameObject).tap.Invoke(new TapInfo());
                Assert.Same(gear.PerksShuffle.Shuffles.Single(), shuffled);

                var first = Drawn(session, "s2", "perk_pike");
                var second = Drawn(session, "s3", "perk_duel");
                popup.StartLotteryAnimation();
                // Two drawn perks are listed in the order given, and tapping one moves it into the
                // new perk's slot.
                popup.FinishLotteryAnimation(new List<ShuffledPerkModel> { first, second });
                var shown = drawnPerks.elements.Select(e => drawnPerks.GetGameObject(e)).ToList();
                Assert.Equal(new BasePerkModel[] { first, second }, shown.Select(o => o.GetComponent<ExtendedGearPerkSlotElement>().Model));
                Util.GetGestureHandlers(shown[1]).tap.Invoke(new TapInfo());
                session.RunFramesUntil(() => newPerk.Model == second);
                ButtonTests.Press(Inspector.Get<ButtonInjector>(popup, "newPerkButton").Component);
                Assert.Same(second, confirmed);

                // Confirming never raises cancel. Only the old perk's button does.
                Assert.False(cancelled);
                ButtonTests.Press(Inspector.Get<ButtonInjector>(popup, "oldPerkButton").Component);
                Assert.True(cancelled);
            }
        }

        [Fact]
        public void TheGearsPerksPanelPutsTheDrawnPerkInTheUnlockedSlotItIsDroppedOn()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                session.Login(session.LoginReply());
                var gear = session.Game.PlayerManager.Player.Backpack.GetExtendedGear("gear_basic");
                var panel = Prefab.Make<GearPerksPanel>();
                var perks = LaidOutGroup(panel, "perksVirtualGroup", "elementPrefab");
                // This group shares "elementPrefab" with the perks group, so the widget added by
                // the previous call serves both.
                var unlocked = LaidOutGroup(panel, "confirmPerkVirtualGroup", "elementPrefab");
                LaidOutGroup(Inspector.Get<SelectMultiplePerkPanel>(panel, "multiplePerkPanel"), "perksVirtualGroup", "perkPrefab");
                // The draggable sits on the new perk's object, and its onElementChosen is called
                // directly in place of a real drag.
                var draggable = Inspector.Get<GearWindowPerkSlotElementInjector>(panel, "newPerk").gameObject.AddComponent<GearWindowDraggableElement>();
                panel.gameObject.SetActive(true);
                (ShuffledPerkModel perk, int slot) chosen = (null, -1);
                panel.onSlotChosen += (perk, slot) => chosen = (perk, slot);
                panel.Setup(new GearPerksPanel.Model { ExtendedGear = gear });
                var confirmView = Inspector.Get<GameObject>(panel, "confirmView");

                var duel = Drawn(session, "s1", "perk_duel");
                panel.StartLotteryAnimation();
                // A single drawn perk swaps the perk list for the confirm view.
                panel.FinishLotteryAnimation(new List<ShuffledPerkModel> { duel });
                Assert.True(confirmView.activeSelf);
                Assert.False(perks.gameObject.activeSelf);

                // The player's gear has one perk slot, so the unlocked group holds a single slot,
                // and its index is 0.
                var slotObject = unlocked.GetGameObject(unlocked.elements.Single());
                draggable.onElementChosen(slotObject.GetComponent<GearWindowPerkSlotElement>());
                // The choice is reported at once, while the view stays open until the perk has
                // moved.
                Assert.Equal((duel, 0), chosen);
                // The view closes once the perk has moved onto the slot.
                Assert.True(confirmView.activeSelf);
                session.RunFramesUntil(() => !confirmView.activeSelf);
                Assert.True(perks.gameObject.activeSelf);
            }
        }
    
        [Fact]
        public void EvolvingARodTakesExactlyTheRodsItsLevelRequiresAndOnlyAChosenRodIsReportedFromItsSlot()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                session.Login(session.LoginReply());
                var backpack = session.Game.PlayerManager.Player.Backpack;
                // Level 1 rods of one kind, told apart only by their instance id.
                RodModel Rod(ulong id) => backpack.CreateRodModel(new Rod { instanceId = id, contentId = "rod_lake", level = 1 }, session.Game.content);
                var window = Prefab.Make<GearEvolveWindow>();
                LaidOutGroup(window, "rodsVirtualGroup", "rodsVirtualGroup");
                // The rod panels lie deeper than the window's made children reach: they are made on their own.
                foreach (var field in new[] { "currentLevelRodPanel", "nextLevelRodPanel" })
                {
                    var rodPanel = Prefab.Make<RodPanel>();
                    DuelMainscreenWindowTests.GiveLayoutsWidgets(rodPanel);
                    Inspector.Set(window, field, rodPanel);
                }
                Inspector.Get<PackLayout>(window, "rodEvolveSlotsPackLayout").gameObject.AddComponent<Widget>();
                // Three thumbnails under the pack layout serve as the evolve slots. Their number
                // caps how many rods can be shown.
                var slots = new[] { 0, 1, 2 }.Select(i => Prefab.Make<GearEvolveRodThumbnail>()).ToArray();
                foreach (var slot in slots)
                {
                    slot.gameObject.AddComponent<Widget>();
                    slot.transform.SetParent(Inspector.Get<PackLayout>(window, "rodEvolveSlotsPackLayout").transform);
                }
                Inspector.Set(window, "rodEvolveSlots", slots);
                // An empty array gives the window no required-level texts to fill.
                Inspector.Set(window, "requiredLevelText", new TextContent[0]);
                window.gameObject.SetActive(true);
                RodModel clicked = null;
                window.resourceRodClicked += rod => clicked = rod;
                var evolve = Inspector.Get<LockitButtonInjector>(window, "evolveButton");
                bool evolved = false;
                window.evolveButtonClicked += () => evolved = true;
                // Two rods are required and one is given, so the label reads " 1/2" and the evolve
                // tap is ignored.
                var model = new GearEvolveWindow.Model
                {
                    RodToEvolve = Rod(8), RodsToChoose = new List<RodModel>(), ResourceRods = new List<RodModel> { Rod(9) },
                    RequiredRodsToEvolve = 2, RodSlotElementPrefab = Prefab.Make<RodSlotElement>()
                };

                window.Setup(model);
                Assert.Equal(" 1/2", Inspector.Get<LockitTextContent>(evolve.Component, "label").ExtraText);
                Util.GetGestureHandlers(evolve.Component.gameObject).tap.Invoke(new TapInfo());
                Assert.False(evolved);
                // A slot for each rod given, an empty one for each still required, none beyond.
                Assert.Equal(new[] { true, true, false }, slots.Select(s => s.gameObject.activeSelf));
                // The second slot is the empty one kept for the still-required rod.
                Assert.Null(slots[1].Model);
                void Tap(GearEvolveRodThumbnail slot) => Util.GetGestureHandlers(Inspector.Get<Assets.Code.Gui.Button>(Inspector.Get<RodThumbnailInjector>(slot, "rodSlot").Component, "button").gameObject).tap.Invoke(new TapInfo());
                Tap(slots[0]);
                Assert.Same(model.ResourceRods[0], clicked);
                // The empty slot reports nothing.
                Tap(slots[1]);
                Assert.Same(model.ResourceRods[0], clicked);

                // Setting up again with a second rod gives " 2/2", and only then does the evolve
                // tap go through.
                model.ResourceRods.Add(Rod(10));
                window.Setup(model);
                Assert.Equal(" 2/2", Inspector.Get<LockitTextContent>(evolve.Component, "label").ExtraText);
                Util.GetGestureHandlers(evolve.Component.gameObject).tap.Invoke(new TapInfo());
                Assert.True(evolved);
            }
        }
    
        [Fact]
        public void TheFishingLicensePopupSetsTheLastRegularUpgradeAgainstTheLastPremiumOneAndOffersThePremium()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                session.Login(session.LoginReply());
                var gear = session.Game.PlayerManager.Player.Backpack.GetExtendedGear("gear_basic");
                var popup = Prefab.Make<FishingLicensePopup>();
                // The value texts are a plain object rather than a component, which Prefab does
                // not fill, so they are built and set here under the popup.
                var regular = Texts(popup, "regular");
                var premium = Texts(popup, "premium");
                Inspector.Set(popup, "regularTexts", regular);
                Inspector.Set(popup, "premiumTexts", premium);
                popup.gameObject.SetActive(true);
                bool bought = false;
                popup.buy += () => bought = true;

                popup.Setup(gear);
                // The order is chance, speed, proficiency, bonuses, matching the expected arrays.
                string[] Shown(FishingLicensePopup.ValueTexts texts) => new[] { texts.probability.Text, texts.speed.Text, texts.profficency.Text, texts.bonusses.Text };
                // Regular: 0% chance and 20% speed at its last upgrade; premium: 5% chance, twice the proficiency.
                Assert.Equal(new[] { "+0%", "20%", "x1", "1" }, Shown(regular));
                Assert.Equal(new[] { "+5%", "0%", "x2", "1" }, Shown(premium));
                // The cards are the gear's fishery's.
                Assert.Equal("lake", Inspector.Get<FisheryCardElement>(Inspector.Get<FisheryCardsElement>(popup, "fisheryCardsElement"), "front").Model.Id);
                // The price is the first text under the buy button, with inactive ones counted
                // too.
                Assert.Equal("50", Inspector.Get<PriceButtonInjector>(popup, "buyButton").Component.GetComponentInChildren<TextContent>(true).Text);
                Util.GetGestureHandlers(Inspector.Get<PriceButtonInjector>(popup, "buyButton").Component.gameObject).tap.Invoke(new TapInfo());
                Assert.True(bought);
            }
        }

        private static FishingLicensePopup.ValueTexts Texts(Component owner, string name)
        {
            TextContent Text(string field)
            {
                var text = new GameObject(name + " " + field).AddComponent<TextContent>();
                text.transform.SetParent(owner.transform);
                return text;
            }
            return new FishingLicensePopup.ValueTexts { probability = Text("probability"), speed = Text("speed"), profficency = Text("profficency"), bonusses = Text("bonusses") };
        }
    
        [Fact]
        public void TheLevelUpWindowShowsWhatTheNewUpgradeAddsToThePreviousOne()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                var reply = session.LoginReply();
                // Past the second upgrade's 50 points: 20% speed where the first gave 10%.
                reply.extendedGears.extendedGears.Single().profficiencyPoints = 60;
                session.Login(reply);
                var gear = session.Game.PlayerManager.Player.Backpack.GetExtendedGear("gear_basic");
                // The formats put each value into a readable string. The tables are emptied at the
                // end so that later tests see none.
                Lockit.Setup("en", new Dictionary<string, string>
                {
                    { "gearLevelUpText", "Level {0}" }, { "gearLevelUpProbability", "+{0}% chance" }, { "gearLevelUpTime", "+{0}% speed" }
                });
                var window = Prefab.Make<ExtendedGearLevelUpAnimationWindow>();
                window.gameObject.SetActive(true);
                bool closed = false;
                window.blendeClicked += () => closed = true;

                // For upgrade 2 the window shows what that upgrade adds, not the total: speed 20%
                // − 10% = 10.0%, chance 0.0%.
                window.Setup(new ExtendedGearLevelUpMessage(gear, 2, gear.PerkSlots[0]));
                Assert.Equal(new[] { "Level 2", "+0.0% chance", "+10.0% speed" },
                    new[] { "levelText", "chanceValue", "timeValue" }.Select(text => Inspector.Get<TextContent>(window, text).Text));
                // The fishery's name is set by key (L), here the fishery's id.
                Assert.Equal("lake", Inspector.Get<LockitTextContent>(window, "fisheryName").L);
                // The slot holds a perk: the fish perk's info.
                Assert.Equal(ExtendedGearUpgradePerkInfoStateSwitch.State.FISH_PERK, Inspector.Get<ExtendedGearUpgradePerkInfoStateSwitch>(window, "perkTypeStateSwitch").Current);
                ButtonTests.Press(Inspector.Get<ButtonInjector>(window, "blende").Component);
                Assert.True(closed);
                Lockit.Setup("", new Dictionary<string, string>());
            }
        }
    
        [Fact]
        public void ASidewaysFlingOnTheGearPanelGoesToTheNextOrPreviousGearAndAnUpOrDownOneIsLeftToOthers()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                session.Login(session.LoginReply());
                var gear = session.Game.PlayerManager.Player.Backpack.GetExtendedGear("gear_basic");
                var window = Prefab.Make<ExtendedGearWindow>();
                LaidOutGroup(Inspector.Get<ExtendedGearPerkPanel>(window, "perkPanel"), "virtualGroup", "elementPrefab");
                Inspector.Get<ProgressBar>(Inspector.Get<ExtendedGearPanel>(window, "gearPanel"), "progressBar").gameObject.AddComponent<Widget>();
                window.gameObject.SetActive(true);
                var moves = new List<string>();
                window.nextExtendedGear += () => moves.Add("next");
                window.previousExtendedGear += () => moves.Add("previous");
                window.Setup(new ExtendedGearWindow.Model { ExtendedGear = gear, Fishery = gear.Fishery, ElementCount = 1, ShowFullProgressBar = false });
                // The gear window hides the status bar's PvP part.
                Assert.False(window.StatusBar.PvpVisible);

                var fling = Util.GetGestureHandlers(Inspector.Get<ExtendedGearPanel>(window, "gearPanel").gameObject).fling;
                // A mostly sideways fling is handled, returning true: positive x goes to the next
                // gear, negative x to the previous one.
                Assert.True(fling.Invoke(new FlingInfo(new Vector2(300, 20))));
                Assert.True(fling.Invoke(new FlingInfo(new Vector2(-300, 20))));
                // A mostly vertical fling returns false and adds no move, leaving it to other
                // handlers.
                Assert.False(fling.Invoke(new FlingInfo(new Vector2(20, 300))));
                Assert.Equal(new[] { "next", "previous" }, moves);
            }
        }
    }
}
