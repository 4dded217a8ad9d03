namespace Assets.Code.Model.Events
{
    /// <summary>
    /// One interval (day) of an event: its status and when it starts and ends.
    /// </summary>
    public abstract class EventIntervalModel
    {
        public EventIntervalStatus Status { get; protected set; }

        public TimeModel TimeToStart { get; protected set; }

        public TimeModel TimeToEnd { get; protected set; }

        public abstract string Title { get; }
    }
}
