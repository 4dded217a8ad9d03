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
    /// The windows' own logic, on window objects given by hand the children their logic reaches (their prefabs are not
    /// written).
    /// </summary>
    public class WindowLogicTests
    {
        private static void Press<T>(T injector) where T : TemplatedButtonInjector<Assets.Code.Gui.Button>
        {
            Util.GetGestureHandlers(injector.Component.gameObject).tap.Invoke(new TapInfo());
        }

        private static T ButtonUnder<T>(GameObject parent) where T : TemplatedButtonInjector<Assets.Code.Gui.Button>
        {
            var prefab = new GameObject("button prefab");
            prefab.transform.SetParent(parent.transform);
            prefab.AddComponent<Assets.Code.Gui.Button>();
            var holder = new GameObject("button");
            holder.transform.SetParent(parent.transform);
            var injector = holder.AddComponent<T>();
            Inspector.Set(injector, "prefab", prefab);
            return injector;
        }

        private static T ChildOf<T>(GameObject parent) where T : Component
        {
            var child = new GameObject(typeof(T).Name);
            child.transform.SetParent(parent.transform);
            return child.AddComponent<T>();
        }

        [Fact]
        public void ThePlayersNameIsCutToTheLongestAllowedAndConfirmedOnlyWhileLongEnough()
        {
            var windowObject = new GameObject("set player name");
            windowObject.SetActive(false);
            var window = windowObject.AddComponent<SetPlayerNameWindow>();
            var input = new GameObject("input").AddComponent<KeyboardInput>();
            input.transform.SetParent(windowObject.transform);
            var confirm = ButtonUnder<ButtonInjector>(windowObject);
            Inspector.Set(window, "input", input);
            Inspector.Set(window, "confirm", confirm);
            windowObject.SetActive(true);
            string chosen = null;
            window.setPlayerName += name => chosen = name;

            window.Setup(new ChangeNameMessage(3, 8, "Fisherman Joe"));
            Assert.Equal("Fisherma", input.Text);
            Assert.Equal("Fisherman Joe", input.placeholderText);
            Press(confirm);
            Assert.Equal("Fisherma", chosen);

            input.Text = "Jo";
            Press(confirm);
            Assert.Equal("Fisherma", chosen);

            input.Text = "Angler";
            Press(confirm);
            Assert.Equal("Angler", chosen);

            Object.DestroyImmediate(windowObject);
        }

        [Fact]
        public void EachRankTabTellsWhatItShowsAndTheDuelRankingSwitchesBetweenGlobalAndCountry()
        {
            var windowObject = new GameObject("rank window");
            windowObject.SetActive(false);
            var window = windowObject.AddComponent<RankWindow>();
            var duel = ButtonUnder<TabButtonInjector>(windowObject);
            var friends = ButtonUnder<TabButtonInjector>(windowObject);
            var biggestFish = ButtonUnder<TabButtonInjector>(windowObject);
            var clans = ButtonUnder<TabButtonInjector>(windowObject);
            var tabs = ChildOf<TabButtons>(windowObject);
            Inspector.Set(tabs, "buttons", new RadioButtonInjector[] { duel, friends, biggestFish, clans });
            var global = ButtonUnder<RadioButtonInjector>(windowObject);
            var country = ButtonUnder<RadioButtonInjector>(windowObject);
            var duelModes = ChildOf<RadioButtons>(windowObject);
            Inspector.Set(duelModes, "buttons", new[] { global, country });
            var tooltip = ChildOf<LeagueInfoTooltip>(windowObject);
            Inspector.Set(tooltip, "lastLeagueMinTrophies", ChildOf<TextContent>(windowObject));
            Inspector.Set(window, "tabButtons", tabs);
            Inspector.Set(window, "duelButton", duel);
            Inspector.Set(window, "duelRadioButton", duel);
            Inspector.Set(window, "friendsRadioButton", friends);
            Inspector.Set(window, "biggestFishRadioButton", biggestFish);
            Inspector.Set(window, "clanRadioButton", clans);
            Inspector.Set(window, "duelModelRadioButtons", duelModes);
            Inspector.Set(window, "duelGlobalButton", global);
            Inspector.Set(window, "connectToFacebookButton", ButtonUnder<ButtonInjector>(windowObject));
            Inspector.Set(window, "biggestFishPanel", ChildOf<BiggestFishRankingPanel>(windowObject));
            Inspector.Set(window, "clanRankingPanel", ChildOf<ClanRankingPanel>(windowObject));
            Inspector.Set(window, "previousLeagueStateSwitch", ChildOf<PreviousLeagueStateSwitch>(windowObject));
            Inspector.Set(window, "leagueInfoTooltip", tooltip);
            windowObject.SetActive(true);
            var shown = new List<string>();
            window.duelRankingChanged.Add(mode => shown.Add("duel " + mode));
            window.onFriendsShown.Add(() => shown.Add("friends"));
            window.onBiggestFishShown.Add(() => shown.Add("biggest fish"));
            window.onClanRankingShown.Add(() => shown.Add("clans"));

            window.Setup(new RankWindow.Model { LastLeagueMinTrophies = 1200 });
            Engine.Frame(0.02f);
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
            Assert.Equal(new[] { "duel GLOBAL", "friends", "biggest fish", "clans", "duel COUNTRY", "duel COUNTRY", "duel GLOBAL" }, shown);
            Assert.Equal(PreviousLeagueStateSwitch.State.PREVIOUS_LEAGUE, Inspector.Get<PreviousLeagueStateSwitch>(window, "previousLeagueStateSwitch").Current);

            Object.DestroyImmediate(windowObject);
        }
    }
}
