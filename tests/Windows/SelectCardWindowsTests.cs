using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Player;
using Assets.Code.StateMachines.GameStateMachine;
using Assets.Code.Utils;
using Assets.Code.View.Elements;
using Assets.Code.View.Windows;
using Dallato;
using Tests.Content;
using Tests.Gui;
using Tests.States;
using UnityEngine;
using Xunit;

namespace Tests.Windows
{
    /// <summary>
    /// The windows that list the player's lure cards to pick from: to assign, and to ask the clan for.
    /// </summary>
    public class SelectCardWindowsTests
    {
        /// <summary>
        /// The game objects of the group's elements, in the group's order.
        /// </summary>
        private static List<GameObject> Shown(VirtualElementGroup group)
        {
            return group.elements.Select(group.GetGameObject).ToList();
        }

        [Fact]
        public void TheLuresToAssignMarkTheSelectedOnesWhichTheCounterCountsAndATapTellsTheLureOnce()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                session.Login(session.LoginReply());
                // Those of a fish, which the cards name (a fishery's own lure has none).
                List<LureModel> lures = session.Game.PlayerManager.Player.Backpack.Lures.Where(l => l.Fish != null).ToList();

                var window = Prefab.Make<SelectCardToAssignWindow>();
                var group = Inspector.Get<VirtualElementGroup>(window, "virtualGroup");
                Inspector.Set(group, "viewport", null);
                Inspector.Get<LureCardAssignElement>(window, "lurePrefab").gameObject.AddComponent<Widget>();
                window.gameObject.SetActive(true);
                var told = new List<LureModel>();
                window.lureSelected += told.Add;

                window.Setup(new SelectCardToAssignWindow.Model { luresToAssign = lures, selectedLures = new List<LureModel> { lures[1] } });
                // The second Setup replaces the first selection: lures[1] is no longer marked.
                window.Setup(new SelectCardToAssignWindow.Model { luresToAssign = lures, selectedLures = new List<LureModel> { lures[0], lures[2] } });
                var cards = Shown(group).Select(o => o.GetComponent<LureCardAssignElement>()).ToList();
                Assert.Equal(lures, cards.Select(c => c.Model));
                Assert.Equal(new[] { true, false, true }, cards.Select(c => c.IsSelected));
                // The counter reads selected over given lures, 2 of 3. The leading space is part
                // of the extra text.
                Assert.Equal(" 2/3", Inspector.Get<LockitTextContent>(window, "selectedLuresText").ExtraText);
                // Tapping the unselected middle card tells that lure, and only once.
                ButtonTests.Press(Inspector.Get<Assets.Code.Gui.Button>(cards[1], "button"));
                Assert.Equal(new[] { lures[1] }, told);

                Object.DestroyImmediate(window.gameObject);
            }
        }

        [Fact]
        public void TheLuresToRequestComeByFisheryAndTheLastCardActivatedShowsTheClansLimitForItsRarity()
        {
            using (var session = MainscreenGame.StartOnMainscreen())
            {
                // "{0}" is filled with the clan's limit for the active card's rarity.
                Lockit.Setup("en", new Dictionary<string, string> { { "clanRequestCapacity", "Ask for up to {0}" } });
                var prefab = Prefab.Make<SelectcardToRequestWindow>();
                Inspector.Set(Inspector.Get<VirtualElementGroup>(prefab, "virtualGroup"), "viewport", null);
                Inspector.Get<LureCardSimplifiedElement>(prefab, "lurePrefab").gameObject.AddComponent<Widget>();
                Inspector.Get<FisherySpacerElement>(prefab, "spacerPrefab").gameObject.AddComponent<Widget>();
                MainscreenGame.GivePrefab(prefab);
                LureModel picked = null;
                // The state's result is the lure picked in the window.
                session.Game.GameStateMachine.AddState<SelectCardToRequestState>().RegisterForResult<LureModel>(lure => picked = lure);
                var window = session.WindowOf<SelectcardToRequestWindow>();
                var group = Inspector.Get<VirtualElementGroup>(window, "virtualGroup");

                // Under the lake's heading, the player's pike (common) and carp (rare) lures: the lake's own lure has no
                // limit in his league.
                PlayerModel player = session.Game.PlayerManager.Player;
                // A spacer row gives its fishery and a card row its lure, so headings and cards
                // can be compared in one list.
                var shown = Shown(group).Select(o => (object)o.GetComponent<FisherySpacerElement>()?.Model ?? o.GetComponent<LureCardSimplifiedElement>().Model).ToList();
                var pike = player.Backpack.GetLure("pike_lure");
                var carp = player.Backpack.GetLure("carp_lure");
                // The fishery's heading comes first, then pike before carp.
                Assert.Equal(new object[] { pike.Content.Fishery, pike, carp }, shown);
                var cards = Shown(group).Select(o => o.GetComponent<LureCardSimplifiedElement>()).Where(c => c != null).ToList();
                var capacity = Inspector.Get<TextContent>(window, "requestCapacityText");
                // No limit is shown until a card is activated.
                Assert.False(capacity.gameObject.activeSelf);

                ButtonTests.Press(Inspector.Get<Assets.Code.Gui.Button>(cards[0], "cardButton"));
                // Common pike: 5.
                Assert.Equal("Ask for up to 5", capacity.Text);
                ButtonTests.Press(Inspector.Get<Assets.Code.Gui.Button>(cards[1], "cardButton"));
                // Rare carp: 2.
                Assert.Equal("Ask for up to 2", capacity.Text);
                ButtonTests.Press(Inspector.Get<Assets.Code.Gui.Button>(cards[0], "cardButton"));
                Assert.True(capacity.gameObject.activeSelf);
                ButtonTests.Press(Inspector.Get<Assets.Code.Gui.Button>(cards[1], "cardButton"));
                // Tapping the two cards again, in the same order, ends with the limit hidden.
                Assert.False(capacity.gameObject.activeSelf);
                ButtonTests.Press(Inspector.Get<Assets.Code.Gui.Button>(cards[0], "selectButton"));
                ButtonTests.Press(Inspector.Get<Assets.Code.Gui.Button>(cards[1], "cardButton"));
                ButtonTests.Press(Inspector.Get<Assets.Code.Gui.Button>(cards[1], "selectButton"));
                // The carp is the result: its card was activated before its select button was
                // pressed. The state then returns to the main screen.
                Assert.Same(carp, picked);
                Assert.IsType<MainscreenWindowState>(session.Current());
                // The translations are reset so the ones set here do not reach other tests.
                Lockit.Setup("", new Dictionary<string, string>());
            }
        }
    }
}
