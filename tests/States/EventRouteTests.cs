using System.Linq;
using Assets.Code.Model.Events.ClanEvents;
using Assets.Code.Model.Events.ShortEvents;
using Assets.Code.StateMachines.GameStateMachine;
using Assets.Code.View.Windows;
using Tests.Gui;
using Xunit;

namespace Tests.States
{
    public class EventRouteTests
    {
        [Fact]
        public void TheEventButtonListsTheEventsAndAShortOrClanEventTappedOpensItsWindowOnceRefreshed()
        {
            using (var session = MainscreenGame.StartOnMainscreen())
            {
                var game = session.Game;
                session.WindowOf<MainscreenWindow>().eventButtonClicked.Invoke();
                session.RunFramesUntil(() => session.Current() is ShortEventHubState);
                Assert.Equal(game.EventManager.AllEvents, session.WindowOf<ShortEventHubWindow>().Events);
                MainscreenGame.Tap(session.WindowOf<ShortEventHubWindow>(), "closeWindowEvent");

                MainscreenGame.GivePrefab<ShortEventWindow>();
                var shortEvent = game.EventManager.AllEvents.OfType<ShortEventModel>().First();
                session.WindowOf<MainscreenWindow>().eventClicked.Invoke(shortEvent);
                session.RunFramesUntil(() => session.Current() is ShortEventWindowState);
                Assert.Same(shortEvent, Inspector.Get<ShortEventModel>(session.WindowOf<ShortEventWindow>(), "model"));
                MainscreenGame.Tap(session.WindowOf<ShortEventWindow>(), "closeWindowEvent");

                // In a clan, the clan's events are the player's too.
                bool joined = false;
                game.ClanManager.ApplyToClan(1, result => game.ClanManager.Refresh(() => game.ClanEventManager.Refresh(() => joined = true)));
                session.RunFramesUntil(() => joined);
                MainscreenGame.GivePrefab<ClanEventWindow>();
                var clanEvent = game.EventManager.AllEvents.OfType<ClanEventModel>().First();
                session.WindowOf<MainscreenWindow>().eventClicked.Invoke(clanEvent);
                session.RunFramesUntil(() => session.Current() is ClanEventWindowState);
                Assert.Same(clanEvent, Inspector.Get<ClanEventModel>(session.WindowOf<ClanEventWindow>(), "model"));
            }
        }
    }
}
