/*
 * Shows one event entry: its title, its icon, a start or end timer depending on status, a clan
 * marker, and a click that forwards the current model. CheckStatusChange plays the "progress"
 * animation when points changed. Otherwise, for a short event that gained a threshold, it fills
 * the threshold's name, color and icon and plays the threshold animation.
 */
using Assets.Code.Gui;
using Assets.Code.Model.Events;
using Assets.Code.Model.Events.ShortEvents;
using UnityEngine;
using Dallato;
using Assets.Code.Utils;
using Assets.Code.Model.Events.ClanEvents;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.AssetBundleObjects;
namespace Assets.Code.View.Elements.Events
{
    public class EventSimpleElement : UpdatableElement<EventModel>
    {
        [SerializeField]
        private LockitTextContent nameText;
        [SerializeField]
        private TimerTextContent timeToEnd;
        [SerializeField]
        private TimerTextContent timeToStart;
        [SerializeField]
        private AssetBundleSpriteQuadContent icon;
        [SerializeField]
        private Button button;
        [SerializeField]
        private Animator animator;

        [SerializeField]
        private LockitTextContent thresholdName;
        [SerializeField]
        private AssetBundleSpriteQuadContent tresholdIcon;

        [SerializeField]
        private ToggleStateSwitch startedStateSwitch;

        [SerializeField]
        private ToggleStateSwitch clanEventStateSwitch;

        public OrderedDelegate<EventModel> clicked = new OrderedDelegate<EventModel>();

        private void Awake()
        {
            // The lambda reads this.model at click time, so each click carries the latest model
            // rather than the one present in Awake.
            button.clicked += b => this.clicked.Invoke(this.model);
        }

        protected override void OnModelUpdated()
        {
            nameText.Text = this.model.TitleId;

            icon.AssetBundleEntryModel = this.model.Icon;

            // Approaching shows the not-started state with the start timer; every other state
            // counts as started and shows the end timer. Only one timer gets a timestamp per
            // update.
            if (this.model.Status.State == EventState.Approaching)
            {
                startedStateSwitch.Switch(false);
                timeToStart.Timestamp = this.model.Status.StartTime.Timestamp;
            }
            else
            {
                startedStateSwitch.Switch(true);
                timeToEnd.Timestamp = this.model.Status.EndTime.Timestamp;
            }

            // The marker turns on for any ClanEventModel instance, including subclasses.
            clanEventStateSwitch.Switch(this.model is ClanEventModel);
        }

        public void CheckStatusChange()
        {
            // A points change takes precedence; the threshold is checked only when points did not
            // change, so at most one animation triggers per call.
            if (this.model.PointsChanged)
            {
                this.animator.SetTrigger("progress");
            }
            else
            {
                // The as cast yields null for events that are not short events, so they never show
                // the threshold animation.
                var shortEvent = this.model as ShortEventModel;
                if (shortEvent != null && shortEvent.ProgressChange == ShortEventProgressChange.ThresholdGain)
                {
                    thresholdName.Text = shortEvent.LastChangedThreshold.TranslationId;
                    thresholdName.Color = shortEvent.LastChangedThreshold.Color;
                    tresholdIcon.AssetBundleEntryModel = shortEvent.LastChangedThreshold.Icon;
                    // The trigger strings must match the Animator's parameter names exactly.
                    this.animator.SetTrigger("treshold");
                }

            }
        }

    }
}
