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
        [Fact]
        public void TheFirstCardTappedChoosesItsLureByItsPlaceFromOneAndLocksTheOthers()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                session.Game.PlayerManager.OnLoginReply(session.LoginReply());
                BackpackModel backpack = session.Game.PlayerManager.Player.Backpack;
                var cards = new[] { Prefab.Make<DuelFishElementInjector>(), Prefab.Make<DuelFishElementInjector>(), Prefab.Make<DuelFishElementInjector>() };
                // The lure card lies deeper than Prefab fills: each fish card takes a lure card prefab of its own.
                var lureCards = new GameObject("lure cards");
                foreach (var card in cards)
                {
                    var lureCard = Prefab.Make<LureCardInjector>();
                    lureCard.transform.SetParent(lureCards.transform);
                    Inspector.Set(card.GetComponentInChildren<LureCardInjector>(true), "prefab", Inspector.Get<GameObject>(lureCard, "prefab"));
                }
                var window = Prefab.Make<DuelChooseFishWindow>();
                Inspector.Set(window, "cardInjectors", cards);
                window.gameObject.SetActive(true);
                foreach (var card in cards)
                {
                    card.gameObject.SetActive(true);
                }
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

                Assert.Equal((false, true), (Inspector.Get<GameObject>(cards[0].Component, "inChampionshipObject").activeSelf, Inspector.Get<GameObject>(cards[1].Component, "inChampionshipObject").activeSelf));
                Tap(cards[1]);
                Tap(cards[0]);

                Assert.Equal(new List<(LureModel, uint)> { (carp, 2u) }, chosen);
                Object.DestroyImmediate(window.gameObject);
                Object.DestroyImmediate(lureCards);
                foreach (var card in cards)
                {
                    Object.DestroyImmediate(card.gameObject);
                }
            }
        }
    }
}
