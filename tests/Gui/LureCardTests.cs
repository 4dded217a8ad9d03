using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.View.Elements;
using Assets.Code.View.Elements.Mainscreen;
using Dallato;
using Dallato.Input.Events;
using Tests.Content;
using Tests.Windows;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.Gui
{
    /// <summary>
    /// Lure cards put in place by their injectors, set up with the server stand-in's player: pike (level 1 of 3, the 3
    /// cards the second level needs, new), carp (level 2, 1 of the 6 cards the third level needs), catfish (no cards,
    /// locked).
    /// </summary>
    public class LureCardTests
    {
        private static ToggleStateSwitch.State Mark(LureCardElement card, string name)
        {
            return Inspector.Get<ToggleStateSwitch>(card, name).Current;
        }

        private static string Text(Component element, string name)
        {
            return Inspector.Get<TextContent>(element, name).Text;
        }

        [Fact]
        public void ALureCardShowsItsLureLevelAndCardsTowardsTheNextFusionFollowsTheLureAndReportsATap()
        {
            using (var session = new GameSession())
            {
                LureModel pike = Views.ModelElementTests.LoggedInPlayer(session).Backpack.GetLure("pike_lure");
                var injector = Prefab.Make<LureCardInjector>();
                injector.gameObject.SetActive(true);
                LureCardElement card = injector.Component;
                LureCardElement tapped = null;
                card.onCardClickedEvent += c => tapped = c;

                card.Setup(pike);

                var level = Inspector.Get<LevelPanel>(card, "level");
                Assert.Equal(pike.NameText, Text(card, "nameText"));
                Assert.Same(pike.Content.SmallIcon, Inspector.Get<LureCardThumbnailElementInjector>(card, "thumbnail").Component.GetComponentInChildren<Assets.Code.Gui.AssetBundleObjects.AssetBundleSpriteQuadContent>(true).AssetBundleEntryModel);
                Assert.Equal(("1", "3/3"), (Text(level, "levelText"), Text(card, "amountText")));
                Assert.Equal(ToggleStateSwitch.State.ON, Mark(card, "upgradeableStateSwitch"));
                Assert.Equal(ToggleStateSwitch.State.ON, Mark(card, "newStateSwitch"));
                Assert.Equal(ToggleStateSwitch.State.ON, Mark(card, "activeStateSwitch"));

                // Fused twice: the last level, where only the cards held show and there is nothing to fuse into.
                pike.Update(new Lure { id = "pike_lure", amount = 7, level = 2 });
                Assert.Equal(("3", "7"), (Text(level, "levelText"), Text(card, "amountText")));
                Assert.Equal(ToggleStateSwitch.State.ON, Inspector.Get<ToggleStateSwitch>(level, "isMaxLevelStateSwitch").Current);
                Assert.Equal(ToggleStateSwitch.State.OFF, Mark(card, "upgradeableStateSwitch"));
                Assert.Equal(ToggleStateSwitch.State.OFF, Mark(card, "newStateSwitch"));

                Util.GetGestureHandlers(Inspector.Get<Button>(card, "button").gameObject).tap.Invoke(new TapInfo());
                Assert.Same(card, tapped);
                Object.DestroyImmediate(injector.gameObject);
            }
        }

        [Fact]
        public void APageShowsACardALureHidesTheRestAndPointsTheTutorialAtTheCardThatCanBeFused()
        {
            using (var session = new GameSession())
            {
                BackpackModel backpack = Views.ModelElementTests.LoggedInPlayer(session).Backpack;
                LureModel carp = backpack.GetLure("carp_lure"), pike = backpack.GetLure("pike_lure"), catfish = backpack.GetLure("catfish_lure");
                var cards = new[] { Prefab.Make<LureCardInjector>(), Prefab.Make<LureCardInjector>(), Prefab.Make<LureCardInjector>(), Prefab.Make<LureCardInjector>() };
                var injector = Prefab.Make<LureCardsPageInjector>();
                Inspector.Set(Inspector.Get<GameObject>(injector, "prefab").GetComponent<LureCardsPage>(), "cards", cards);
                Inspector.Set(injector, "showTutorial", true);
                injector.gameObject.SetActive(true);

                injector.Setup(new System.Collections.Generic.List<LureModel> { carp, pike, catfish });

                Assert.Same(cards[1].Component, injector.UpgradableCard);
                Assert.Same(cards[0].Component, injector.UpgradedCard);
                Assert.Equal((true, true, true, false), (cards[0].gameObject.activeSelf, cards[1].gameObject.activeSelf, cards[2].gameObject.activeSelf, cards[3].gameObject.activeSelf));
                Assert.Equal(("2", "1/6"), (Text(Inspector.Get<LevelPanel>(cards[0].Component, "level"), "levelText"), Text(cards[0].Component, "amountText")));
                Assert.Equal(ToggleStateSwitch.State.OFF, Mark(cards[0].Component, "upgradeableStateSwitch"));
                // Only a lure whose cards are held and that no lock keeps can be fished with.
                Assert.Equal((ToggleStateSwitch.State.ON, ToggleStateSwitch.State.OFF), (Mark(cards[0].Component, "activeStateSwitch"), Mark(cards[2].Component, "activeStateSwitch")));
                ShowTutorialStateSwitch.State Tutorial(LureCardInjector card) => Inspector.Get<ShowTutorialStateSwitch>(card.Component, "tutorialStateSwitch").Current;
                Assert.Equal((ShowTutorialStateSwitch.State.OFF, ShowTutorialStateSwitch.State.ON, ShowTutorialStateSwitch.State.OFF), (Tutorial(cards[0]), Tutorial(cards[1]), Tutorial(cards[2])));
                Object.DestroyImmediate(injector.gameObject);
                foreach (var card in cards)
                {
                    Object.DestroyImmediate(card.gameObject);
                }
            }
        }
    }
}
