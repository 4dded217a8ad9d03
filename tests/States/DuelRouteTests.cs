using System;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Duels;
using Assets.Code.StateMachines.GameStateMachine;
using Assets.Code.View.Elements;
using Assets.Code.View.Windows;
using Dallato;
using Dallato.Input.Events;
using Tests.Gui;
using Tests.Windows;
using UnityEngine;
using Xunit;

namespace Tests.States
{
    public class DuelRouteTests
    {
        [Fact]
        public void TheDuelButtonSearchesForAnOpponentMeetsHimChoosesAFishAndEntersTheDuelOnceTheServerStartsIt()
        {
            using (var session = MainscreenGame.StartOnMainscreen())
            {
                var game = session.Game;
                session.Server.Duels.MatchingTime = 0.2f;
                session.Server.Duels.TimeForChoose = 1;
                session.Server.Duels.DuelTime = 100;
                MainscreenGame.GivePrefab<SearchForOpponentWindow>();
                MainscreenGame.GivePrefab<PlayerVsPlayerWindow>();
                MainscreenGame.GivePrefab(DuelChooseFishWindowTests.MakeWindow());

                MainscreenGame.Tap(session.WindowOf<MainscreenWindow>(), "duelClicked");
                session.RunFramesUntil(() => session.Current() is SearchForOpponentState);

                // The opponent found, the search ends and a tap goes on to meet him.
                session.RunFramesUntil(() => game.DuelsManager.InitModel != null);
                var search = session.WindowOf<SearchForOpponentWindow>();
                Util.GetGestureHandlers(Inspector.Get<GameObject>(search, "clickBlende")).tap.Invoke(new TapInfo());
                var meeting = session.WindowOf<PlayerVsPlayerWindow>();
                Assert.Same(game.DuelsManager.InitModel.Opponent, meeting.Duel.Opponent);
                Assert.Same(game.PlayerManager.Player.Profile, meeting.Player);

                meeting.blendeClicked.Invoke();
                var choose = session.WindowOf<DuelChooseFishWindow>();
                Assert.False(game.GameStateMachine.HasState<PlayerVsPlayerState>());
                var second = Inspector.Get<DuelChooseFishWindow.Model>(choose, "model").Elements[1];
                choose.lureSelected.Invoke(second.Lure, 2u);
                Assert.Same(game.DuelsManager.InitModel.Fish[1].Fish, game.DuelsManager.InitModel.ChoosenFish);

                // The choice shown, the duel begins when the server starts it.
                choose.selectAnimationFinished.Invoke();
                Assert.IsType<DuelChooseFishState>(session.Current());
                session.RunFramesUntil(() => session.Current() is DuelMainscreenState);
                Assert.Equal(DuelState.IN_PROGRESS, game.DuelsManager.Model.State);
            }
        }
    }
}
