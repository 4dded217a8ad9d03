/*
 * Tab button for one interval of an event, showing the interval's status, a countdown and a
 * localized title. Setup reads from the model whether the tab is locked, and a locked tab is
 * disabled. Clicking a disabled tab shows a hint bubble together with a fullscreen overlay that
 * the owning group supplies through SetBlende. HideBubble closes the bubble again from outside.
 */
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Events;
using Assets.Code.Model.Events.ShortEvents;
using Assets.Code.Utils;
using Assets.Code.View.Injectors;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Event
{
    public class EventTargetGroupTab : Button
    {
        [SerializeField]
        private LongEventTabStateSwitch statusSwitch;
        [SerializeField]
        private TimerTextContent timerText;
        [SerializeField]
        private TextContent title;
        [SerializeField]
        private HintBubbleElementInjector bubble;

        public ShortEventIntervalModel Model { get; private set; }
        private FullscreenBlendeElement blende;

        protected override void Awake()
        {
            base.Awake();
            disabledClicked += ShowBubble;
        }

        /// <summary>
        /// Relies on SetBlende having been called, because blende has no other source.
        /// </summary>
        private void ShowBubble(Button obj)
        {
            bubble.Show();
            blende.Show();
        }

        public void HideBubble()
        {
            bubble.Hide();
        }

        public void Setup(ShortEventIntervalModel model)
        {
            Model = model;
            statusSwitch.Switch(GetStatus(model.Status));
            // Locked tabs count down to the start time, and unlocked tabs count down to the end
            // time.
            timerText.Timestamp = model.IsLocked ? model.TimeToStart.Timestamp : model.TimeToEnd.Timestamp;
            title.Text = Lockit.GetLockit(model.TranslationId, model.TranslationParameter);

            if (model.IsLocked)
            {
                Disable();
            }
            else
            {
                Enable();
            }
        }

        /// <summary>
        /// Uses BASIC when no orientation is passed.
        /// </summary>
        public void SetHintOrientation(HintBubbleStateSwitch.State orientation = HintBubbleStateSwitch.State.BASIC)
        {
            bubble.Component.SetOrientation(orientation);
        }

        internal void SetBlende(FullscreenBlendeElement blende)
        {
            this.blende = blende;
        }

        /// <summary>
        /// Maps an interval status to the tab's look. COMPLETED shows as DONE, NEXT_UNLOCKED shows
        /// as START_IN, and any status not listed falls back to AWAITING.
        /// </summary>
        internal static LongEventTabStateSwitch.State GetStatus(EventIntervalStatus status)
        {
            switch(status)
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
