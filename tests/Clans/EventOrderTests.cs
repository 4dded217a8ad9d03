using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.Events;
using Assets.Code.Utils;
using Tests.Content;
using Xunit;

namespace Tests.Clans
{
    public class EventOrderTests
    {
        [Fact]
        public void RunningEventsAreListedByTheirShowPriorityInASortedCopy()
        {
            using (GameSession session = ClanGame.Start())
            {
                var game = session.Game;
                ClanGame.Join(session);
                ClanGame.Run(session, game.ShortEventManager.Refresh);
                // The clan cup shows with priority 1, the weekly cup with 2; both are running.
                var events = new List<EventModel>(game.ClanEventManager.AllEvents);
                events.AddRange(game.ShortEventManager.AllEvents);

                // Sorted returns a new list, so the running events come out highest show priority
                // first (weekly cup, 2) while the source list keeps its order.
                List<EventModel> sorted = ListHelper.Sorted(events, EventHelper.Compare);

                Assert.Equal(new[] { "weekly_cup", "clan_cup" }, sorted.Select(e => e.Id.EventId));
                // The source list still has clan events first, so Sorted left it unsorted.
                Assert.Equal(new[] { "clan_cup", "weekly_cup" }, events.Select(e => e.Id.EventId));
            }
        }
    }
}
