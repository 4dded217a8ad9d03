using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Events;
using Assets.Code.View.Elements.Event;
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
            statusSwitch.Switch(EventTargetGroupTab.GetStatus(model.Status));
        }
    }
}
