using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Events;
using UnityEngine;

namespace Assets.Code.View.Elements.Events
{
    /// <summary>
    /// The tab of one day (interval) of an event's goals: shows whether the day is to come, running,
    /// done or missed.
    /// </summary>
    public class EventDayTab : MonoBehaviour
    {
        [SerializeField]
        private LongEventTabStateSwitch statusSwitch;

        public void Setup(EventIntervalModel model)
        {
            statusSwitch.Switch(GetStatus(model.Status));
        }

        private static LongEventTabStateSwitch.State GetStatus(EventIntervalStatus status)
        {
            switch (status)
            {
                case EventIntervalStatus.ACTIVE:
                    return LongEventTabStateSwitch.State.ACTIVE;
                case EventIntervalStatus.PAST:
                    return LongEventTabStateSwitch.State.PAST;
                case EventIntervalStatus.COMPLETED:
                    return LongEventTabStateSwitch.State.DONE;
                case EventIntervalStatus.NEXT_UNLOCKED:
                    return LongEventTabStateSwitch.State.START_IN;
                default:
                    return LongEventTabStateSwitch.State.AWAITING;
            }
        }
    }
}
