using System.Collections.Generic;
using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Player;
using Assets.Code.View.Elements;
using Assets.Code.View.Windows;
using Dallato;
using Dallato.Input.Events;
using Tests.Content;
using Tests.Gui;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.Windows
{
    public class DuelChooseFishWindowTests
    {
        /// <summary>
        /// The window with a card for each of the duel's three fish. The lure card lies deeper than Prefab fills: each
        /// fish card takes a lure card prefab of its own.
        /// </summary>
        internal static DuelChooseFishWindow MakeWindow()
        {
            // Three cards, one for each of the duel's three fish; the model's elements go to them
            // by index.
            var cards = new[] { Prefab.Make<DuelFishElementInjector>(), Prefab.Make<DuelFishElementInjector>(), Prefab.Make<DuelFishElementInjector>() };
            var window = Prefab.Make<DuelChooseFishWindow>();
            foreach (var card in cards)
            {
                var lureCard = Prefab.Make<LureCardInjector>();
                // The lure card inside each fish card is given the prefab of a lure card made
                // fresh for it, so no two fish cards share one.
                Inspector.Set(card.GetComponentInChildren<LureCardInjector>(true), "prefab", Inspector.Get<GameObject>(lureCard, "prefab"));
                card.transform.SetParent(window.transform);
                card.gameObject.SetActive(true);
            }
            // The window's cards are set after all three are built and placed under it.
            Inspector.Set(window, "cardInjectors", cards);
            return window;
        }

        [Fact]
        public void TheFirstCardTappedChoosesItsLureByItsPlaceFromOneAndLocksTheOthers()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                session.Game.PlayerManager.OnLoginReply(session.LoginReply());
                BackpackModel backpack = session.Game.PlayerManager.Player.Backpack;
                var window = MakeWindow();
                window.gameObject.SetActive(true);
                var cards = Inspector.Get<DuelFishElementInjector[]>(window, "cardInjectors");
                var chosen = new List<(LureModel, uint)>();
                window.lureSelected += (lure, place) => chosen.Add((lure, place));
                LureModel carp = backpack.GetLure("carp_lure");

                window.Setup(new DuelChooseFishWindow.Model
                {
                    Elements = new List<DuelChooseFishWindow.SingleElementModel>
                    {
                        new DuelChooseFishWindow.SingleElementModel { Lure = backpack.GetLure("pike_lure") },
                        new DuelChooseFishWindow.SingleElementModel { Lure = carp, InChampionship = true },
                        new DuelChooseFishWindow.SingleElementModel { Lure = backpack.GetLure("catfish_lure") }
                    },
                    Timestamp = 30
                });
                Engine.Frame(0.02f);
                void Tap(DuelFishElementInjector card) =>
                    Util.GetGestureHandlers(Inspector.Get<Button>(Inspector.Get<LureCardInjector>(card.Component, "cardInjector").Component, "button").gameObject).tap.Invoke(new TapInfo());

                // Only the second element is in the championship, so only its card shows the mark.
                Assert.Equal((false, true), (Inspector.Get<GameObject>(cards[0].Component, "inChampionshipObject").activeSelf, Inspector.Get<GameObject>(cards[1].Component, "inChampionshipObject").activeSelf));
                // The second card is tapped first: carp, reported with its place counted from one,
                // 1 + 1 = 2.
                Tap(cards[1]);
                // A tap after a lure is chosen adds nothing, as the cards are locked.
                Tap(cards[0]);

                Assert.Equal(new List<(LureModel, uint)> { (carp, 2u) }, chosen);
            }
        }
    }
}
