using Assets.Code.Model.Events;

namespace Assets.Code.Utils
{
    public static class EventHelper
    {
        /// <summary>
        /// The order events are listed in: running events first, then those to come, then the finished ones; among
        /// those of the same state, the higher ShowPriority first.
        /// </summary>
        public static int Compare(EventModel a, EventModel b)
        {
            int byState = StateOrder(a.Status.State).CompareTo(StateOrder(b.Status.State));
            return byState != 0 ? byState : b.ShowPriority.CompareTo(a.ShowPriority);
        }

        private static int StateOrder(EventState state)
        {
            switch (state)
            {
                case EventState.Active:
                    return 0;
                case EventState.Approaching:
                    return 1;
                default:
                    return 2;
            }
        }
    }
}
