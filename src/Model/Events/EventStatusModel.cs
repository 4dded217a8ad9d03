namespace Assets.Code.Model.Events
{
    /// <summary>
    /// The state of an event and the moments it starts and ends; every Update signals.
    /// </summary>
    public class EventStatusModel : BaseUpdatableModel
    {
        public EventState State { get; private set; }

        public TimeModel StartTime { get; private set; }

        public TimeModel EndTime { get; private set; }

        public void Update(EventState state, int timeToStart, int timeToEnd)
        {
            State = state;
            StartTime = TimeModel.FromSecondsFromNow(timeToStart);
            EndTime = TimeModel.FromSecondsFromNow(timeToEnd);
            SignalUpdate();
        }
    }
}
