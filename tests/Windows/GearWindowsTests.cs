using System.Collections.Generic;
using System.Linq;
using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.View.Elements;
using Assets.Code.View.Panels;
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
        private static void Press(ButtonInjector button)
        {
            Util.GetGestureHandlers(button.Component.gameObject).tap.Invoke(new TapInfo());
        }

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
            var virtualGroup = Inspector.Get<VirtualElementGroup>(owner, group);
            Inspector.Set(virtualGroup, "viewport", null);
            Inspector.Get<Component>(owner, prefab).gameObject.AddComponent<Widget>();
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
                var shuffleButton = Inspector.Get<PriceButtonInjector>(buttons.GetGameObject(buttons.elements.Single()).GetComponent<Assets.Code.View.Elements.Perk.PerkShufflePanel>(), "shuffleButton");

                var duel = Drawn(session, "s1", "perk_duel");
                popup.StartLotteryAnimation();
                // No second shuffle while a draw runs.
                Util.GetGestureHandlers(shuffleButton.Component.gameObject).tap.Invoke(new TapInfo());
                Assert.Null(shuffled);
                popup.FinishLotteryAnimation(new List<ShuffledPerkModel> { duel });
                // The drawn perk flies into the new perk's slot; input waits for it.
                Assert.True(root.IsInputBlocked);
                session.RunFramesUntil(() => !root.IsInputBlocked);
                Assert.Same(duel, Inspector.Get<ExtendedGearPerkSlotElementInjector>(popup, "newPerk").Component.Model);
                Press(Inspector.Get<ButtonInjector>(popup, "newPerkButton"));
                Assert.Same(duel, confirmed);
                Util.GetGestureHandlers(shuffleButton.Component.gameObject).tap.Invoke(new TapInfo());
                Assert.Same(gear.PerksShuffle.Shuffles.Single(), shuffled);

                var first = Drawn(session, "s2", "perk_pike");
                var second = Drawn(session, "s3", "perk_duel");
                popup.StartLotteryAnimation();
                popup.FinishLotteryAnimation(new List<ShuffledPerkModel> { first, second });
                var shown = drawnPerks.elements.Select(e => drawnPerks.GetGameObject(e)).ToList();
                Assert.Equal(new BasePerkModel[] { first, second }, shown.Select(o => o.GetComponent<ExtendedGearPerkSlotElement>().Model));
                Util.GetGestureHandlers(shown[1]).tap.Invoke(new TapInfo());
                session.RunFramesUntil(() => !root.IsInputBlocked);
                Press(Inspector.Get<ButtonInjector>(popup, "newPerkButton"));
                Assert.Same(second, confirmed);

                Assert.False(cancelled);
                Press(Inspector.Get<ButtonInjector>(popup, "oldPerkButton"));
                Assert.True(cancelled);
                LockitTextContent.NotifyLockitChange();
            }
        }
    }
}
