using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.Content.Events;
using Assets.Code.Model.Events.ClanEvents;
using Assets.Code.Model.Events.ShortEvents;
using Assets.Code.StateMachines.GameStateMachine;
using Assets.Code.View.Elements.Events.ShortEvents;
using Assets.Code.View.Windows;
using Dallato;
using Tests.Gui;
using Xunit;

namespace Tests.States
{
    public class EventRouteTests
    {
        [Fact]
        public void TheEventButtonListsTheEventsAndAnEventTappedOpensItsWindowWhoseGoalShortcutLeadsToTheGoalsFish()
        {
            // The main screen shows the events from level 5 on.
            using (var session = MainscreenGame.StartOnMainscreen(server => server.Player.Data.profile.level = 5))
            {
                var game = session.Game;
                var mainscreen = session.WindowOf<MainscreenWindow>();
                Assert.Empty(mainscreen.Events);
                mainscreen.eventButtonClicked.Invoke();
                session.RunFramesUntil(() => session.Current() is ShortEventHubState);
                var weekly = (ShortEventModel)session.WindowOf<ShortEventHubWindow>().Events.Single();
                MainscreenGame.Tap(session.WindowOf<ShortEventHubWindow>(), "closeWindowEvent");
                Assert.Same(weekly, mainscreen.Events.Single());

                // A tap refreshes the events first: points gained meanwhile are only taken note of, the next tap opens
                // the event in its window over the main screen.
                session.Server.Events.AddContribution(game.PlayerManager.PlayerId, "weekly_cup", "goal_catch_pike", 1);
                MainscreenGame.GivePrefab<ShortEventWindow>();
                mainscreen.eventClicked.Invoke(weekly);
                session.RunFramesUntil(() => weekly.Points == 10);
                session.RunFramesUntil(() => !game.EventManager.AnyEventChanged);
                Assert.IsType<MainscreenWindowState>(session.Current());
                mainscreen.eventClicked.Invoke(weekly);
                session.RunFramesUntil(() => session.Current() is ShortEventWindowState);
                var window = session.WindowOf<ShortEventWindow>();
                Assert.Equal("weekly_cup", Inspector.Get<LockitTextContent>(window, "eventName").Text);
                Assert.Same(weekly, Inspector.Get<ShortEventInfoPanel>(window, "infoPanel").Model);

                // The pike goal's shortcut opens the card album on the pike's lure.
                var pikeGoal = weekly.CurrentInterval.Goals.Single(g => g.Id == "goal_catch_pike");
                Assert.Equal(EventShortcutType.CardAlbum, pikeGoal.Shortcut.Type);
                window.shortcutClicked.Invoke(pikeGoal.Shortcut);
                Assert.IsType<CardAlbumWindowState>(session.Current());
                Assert.Equal("pike_lure", session.WindowOf<CardAlbumWindow>().SelectedLure.Id);
                Assert.True(game.GameStateMachine.HasState<ShortEventWindowState>());
            }
        }

        [Fact]
        public void AClanEventTappedOpensItsWindowAfterItsRefreshWhereTheRewardsButtonShowsItsRewards()
        {
            using (var session = MainscreenGame.StartOnMainscreen(server => server.Player.Data.profile.level = 5))
            {
                var game = session.Game;
                var mainscreen = session.WindowOf<MainscreenWindow>();
                // The player joins a clan, whose refresh, as the clan button makes it, brings its events: the main screen
                // shows them.
                Clans.ClanGame.Join(session);
                session.RunFramesUntil(() => mainscreen.Events.Count > 0);
                var clanCup = (ClanEventModel)mainscreen.Events.Single();
                int score = clanCup.Score;

                // The clan event is refreshed again before its window opens, so the window shows a pike caught meanwhile.
                session.Server.Events.AddContribution(game.PlayerManager.PlayerId, "clan_cup", "goal_pike", 1);
                MainscreenGame.GivePrefab<ClanEventWindow>();
                mainscreen.eventClicked.Invoke(clanCup);
                session.RunFramesUntil(() => session.Current() is ClanEventWindowState);
                var window = session.WindowOf<ClanEventWindow>();
                Assert.Equal("clan_cup", Inspector.Get<LockitTextContent>(window, "eventName").Text);
                Assert.Equal(score + 10, clanCup.Score);

                window.rewardsClicked.Invoke(clanCup);
                Assert.Same(clanCup, session.WindowOf<ClanEventRewardsWindow>().Event);
            }
        }
    }
}
