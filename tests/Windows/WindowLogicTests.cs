using System.Collections.Generic;
using Assets.Code.Enums.Duels;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Messages;
using Assets.Code.View.Buttons;
using Assets.Code.View.Elements.RankWindow;
using Assets.Code.View.Injectors;
using Assets.Code.View.Windows;
using Dallato;
using Dallato.Input.Events;
using Tests.Gui;
using UnityEngine;
using Xunit;

namespace Tests.Windows
{
    /// <summary>
    /// The windows' own logic, on windows given the children their fields name (their prefabs are not written).
    /// </summary>
    public class WindowLogicTests
    {
        /// <summary>
        /// Taps the button's component through its gesture handler, as a player would.
        /// </summary>
        private static void Press<T>(T injector) where T : TemplatedButtonInjector<Assets.Code.Gui.Button>
        {
            Util.GetGestureHandlers(injector.Component.gameObject).tap.Invoke(new TapInfo());
        }

        [Fact]
        public void ThePlayersNameIsCutToTheLongestAllowedAndConfirmedOnlyWhileLongEnough()
        {
            var window = Prefab.Make<SetPlayerNameWindow>();
            var input = Inspector.Get<KeyboardInput>(window, "input");
            var confirm = Inspector.Get<ButtonInjector>(window, "confirm");
            window.gameObject.SetActive(true);
            string chosen = null;
            window.setPlayerName += name => chosen = name;

            // The name may be 3 to 8 characters. "Fisherman Joe" has 13, so it is cut to
            // "Fisherma", while the placeholder keeps the full name.
            window.Setup(new ChangeNameMessage(3, 8, "Fisherman Joe"));
            Assert.Equal("Fisherma", input.Text);
            Assert.Equal("Fisherman Joe", input.placeholderText);
            Press(confirm);
            Assert.Equal("Fisherma", chosen);

            input.Text = "Jo";
            // "Jo" has 2 characters, below the least of 3, so confirming does nothing and the
            // earlier name stands.
            Press(confirm);
            Assert.Equal("Fisherma", chosen);

            input.Text = "Angler";
            // "Angler" has 6 characters, which is within 3 to 8, so it is sent as typed.
            Press(confirm);
            Assert.Equal("Angler", chosen);

            Object.DestroyImmediate(window.gameObject);
        }

        [Fact]
        public void EachRankTabTellsWhatItShowsAndTheDuelRankingSwitchesBetweenGlobalAndCountry()
        {
            var window = Prefab.Make<RankWindow>();
            var duel = Inspector.Get<TabButtonInjector>(window, "duelRadioButton");
            var friends = Inspector.Get<TabButtonInjector>(window, "friendsRadioButton");
            var biggestFish = Inspector.Get<TabButtonInjector>(window, "biggestFishRadioButton");
            var clans = Inspector.Get<TabButtonInjector>(window, "clanRadioButton");
            Inspector.Set(window, "duelButton", duel);
            Inspector.Set(Inspector.Get<TabButtons>(window, "tabButtons"), "buttons", new RadioButtonInjector[] { duel, friends, biggestFish, clans });
            var global = Inspector.Get<RadioButtonInjector>(window, "duelGlobalButton");
            // The country button is made on its own and put next to the global one in the mode's
            // radio buttons.
            var country = Prefab.Make<RadioButtonInjector>();
            country.transform.SetParent(window.transform);
            country.gameObject.SetActive(true);
            Inspector.Set(Inspector.Get<RadioButtons>(window, "duelModelRadioButtons"), "buttons", new[] { global, country });
            var tooltip = Inspector.Get<LeagueInfoTooltip>(window, "leagueInfoTooltip");
            window.gameObject.SetActive(true);
            var shown = new List<string>();
            window.duelRankingChanged.Add(mode => shown.Add("duel " + mode));
            window.onFriendsShown.Add(() => shown.Add("friends"));
            window.onBiggestFishShown.Add(() => shown.Add("biggest fish"));
            window.onClanRankingShown.Add(() => shown.Add("clans"));

            window.Setup(new RankWindow.Model { LastLeagueMinTrophies = 1200 });
            Engine.Frame(0.02f);
            // Setup reports the duel ranking's global mode first.
            Assert.Equal(new[] { "duel GLOBAL" }, shown);
            Assert.Equal("1200", Inspector.Get<TextContent>(tooltip, "lastLeagueMinTrophies").Text);

            Press(friends);
            Press(biggestFish);
            Press(biggestFish);
            Press(clans);
            Press(country);
            Press(country);
            Press(duel);
            Press(global);
            // Eight presses add six reports. The second biggest-fish tap adds nothing, and duel
            // reports carry the mode chosen last.
            Assert.Equal(new[] { "duel GLOBAL", "friends", "biggest fish", "clans", "duel COUNTRY", "duel COUNTRY", "duel GLOBAL" }, shown);
            // With the last league's minimum given, the window is in its previous-league state.
            Assert.Equal(PreviousLeagueStateSwitch.State.PREVIOUS_LEAGUE, Inspector.Get<PreviousLeagueStateSwitch>(window, "previousLeagueStateSwitch").Current);

            Object.DestroyImmediate(window.gameObject);
        }
    }
}
