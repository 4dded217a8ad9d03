using System.Linq;
using Assets.Code.Enums.Duels;
using Assets.Code.Model.Clans;
using Assets.Code.StateMachines.GameStateMachine;
using Assets.Code.View.Windows;
using Dallato;
using Tests.Gui;
using Tests.Windows;
using UnityEngine;
using Xunit;

namespace Tests.States
{
    public class RankRouteTests
    {
        [Fact]
        public void TheStatusBarOpensTheRanksWhichLoadEachRankingAsItsTabIsShownAndLeadToAClanAndTheLeagues()
        {
            using (var session = MainscreenGame.StartOnMainscreen())
            {
                var game = session.Game;
                MainscreenGame.Tap(session.WindowOf<MainscreenWindow>().StatusBar, "showBiggestFishRanking");
                Assert.IsType<RankWindowState>(session.Current());
                var window = session.WindowOf<RankWindow>();
                // Read anew at each call; the model is checked for null before any of its
                // rankings.
                RankWindow.Model Shown() => Inspector.Get<RankWindow.Model>(window, "model");

                // Every tab shown asks for its own ranking, and all four are awaited together.
                window.duelRankingChanged.Invoke(DuelRankDownloadModel.GLOBAL);
                window.onBiggestFishShown.Invoke();
                window.onFriendsShown.Invoke();
                window.onClanRankingShown.Invoke();
                session.RunFramesUntil(() => Shown() != null && Shown().DuelModel != null && Shown().FishRankingModel != null && Shown().FriendsModel != null && Shown().ClanRankingModel != null);

                // The first clan in the clan ranking opens its detail, with the same id.
                window.clanClicked.Invoke(Shown().ClanRankingModel.Clans.First());
                session.RunFramesUntil(() => session.Current() is ClanDetailWindowState);
                Assert.Equal(Shown().ClanRankingModel.Clans.First().Id, Inspector.Get<ClanModel>(session.Current(), "stateModel").Id);
                MainscreenGame.Tap(session.WindowOf<ClanDetailWindow>(), "closeWindowEvent");

                // The leagues' list lays its elements out by their widgets' sizes, all in view.
                var info = Prefab.Make<RankInfoWindow>();
                Inspector.Get<Component>(info, "elementPrefab").gameObject.AddComponent<Widget>();
                // With no viewport the group creates every league's element.
                Inspector.Set(Inspector.Get<VirtualElementGroup>(info, "virtualGroup"), "viewport", null);
                MainscreenGame.GivePrefab(info);
                // The player's own league is the one tapped.
                MainscreenGame.Tap(window, "leagueTaped", game.PlayerManager.Player.Profile.League);
                Assert.IsType<RankInfoWindowState>(session.Current());
                var leagues = Inspector.Get<VirtualElementGroup>(session.WindowOf<RankInfoWindow>(), "virtualGroup");
                // One created element for each league in the content.
                Assert.Equal(game.content.Leagues.Count(), leagues.CreatedElements.Count());
            }
        }
    }
}
