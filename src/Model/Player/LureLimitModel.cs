using System;
using Assets.Code.Model.Content.Item.Lure;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;

namespace Assets.Code.Model.Player
{
    /// <summary>
    /// The time a time-limited lure stays available. Other lures are always visible. When the time
    /// runs out the lure is hidden, can no longer be fished with, and a refresh of the player's data
    /// is asked for.
    /// </summary>
    public class LureLimitModel : BaseUpdatableModel
    {
        private const string TimeEndedTextId = "lureTimeEnded";

        public event Action requestRefresh;

        private readonly LureContentModel lure;
        private bool visible;
        private int useAmount;
        private int timerTaskId = -1;

        public LureLimitModel(LureContentModel lure)
        {
            this.lure = lure;
            visible = !lure.IsTimeLimited;
        }

        public bool HasTimeLimit
        {
            get { return lure.IsTimeLimited; }
        }

        /// <summary>
        /// A consumable lure: each of its cards is one use.
        /// </summary>
        public bool HasUseAmountLimit
        {
            get { return lure.IsUseAmountLimited; }
        }

        /// <summary>
        /// The uses left of a consumable lure.
        /// </summary>
        public int UseAmount
        {
            get { return useAmount; }
        }

        /// <summary>
        /// When a time-limited lure stops being available; null until the server has told.
        /// </summary>
        public TimeModel TimeToChangeUsability { get; private set; }

        public bool Visible
        {
            get { return visible; }
        }

        /// <summary>
        /// Whether the player can fish with the lure: while its time lasts.
        /// </summary>
        public bool Usable
        {
            get { return visible; }
        }

        /// <summary>
        /// The text telling why the lure cannot be fished with; null while it can.
        /// </summary>
        public string UsabilityDisableReasonTextId
        {
            get { return Usable ? null : TimeEndedTextId; }
        }

        public void Update(TimeLimitedLureInfo info)
        {
            if (timerTaskId != -1)
            {
                Timer.RemoveTask(timerTaskId);
                timerTaskId = -1;
            }

            TimeToChangeUsability = TimeModel.FromSecondsFromNow(info.secondsLeft);
            UpdateValue(ref visible, info.secondsLeft > 0);
            if (visible)
            {
                timerTaskId = Timer.AddTask(OnTimeEnded, info.secondsLeft);
            }
        }

        public void UpdateUseAmount(int amount)
        {
            UpdateValue(ref useAmount, amount);
        }

        private void OnTimeEnded()
        {
            timerTaskId = -1;
            UpdateValue(ref visible, false);
            if (requestRefresh != null)
            {
                requestRefresh();
            }
        }

        public override void Dispose()
        {
            if (timerTaskId != -1)
            {
                Timer.RemoveTask(timerTaskId);
                timerTaskId = -1;
            }
            requestRefresh = null;
            base.Dispose();
        }
    }
}
