using System.Linq;
using Assets.Code.Model.Events;
using Assets.Code.Model.Events.ShortEvents;
using Assets.Code.StateMachines.GameStateMachine;
using Assets.Code.View.Windows;
using Xunit;

namespace Tests.States
{
    public class EventRouteTests
    {
        [Fact]
        public void TheEventButtonListsTheEventsAndAnEventTappedOpensItsWindowAfterARefresh()
        {
            // The main screen shows the events from level 5 on.
            using (var session = MainscreenGame.StartOnMainscreen(s => s.Server.Player.Data.profile.level = 5))
            {
                var game = session.Game;
                var mainscreen = session.WindowOf<MainscreenWindow>();
                mainscreen.eventButtonClicked.Invoke();
                session.RunFramesUntil(() => session.Current() is ShortEventHubState);
                var weekly = (ShortEventModel)session.WindowOf<ShortEventHubWindow>().Events.Single();

                MainscreenGame.Tap(session.WindowOf<ShortEventHubWindow>(), "closeWindowEvent");
                Assert.Same(weekly, mainscreen.Events.Single());
                MainscreenGame.GivePrefab<ShortEventWindow>();
                mainscreen.eventClicked.Invoke(weekly);
                session.RunFramesUntil(() => session.Current() is ShortEventWindowState);
            }
        }
    }
}
