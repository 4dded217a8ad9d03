/*
 * Builds a player's short event from content and a server proto, then keeps it current through
 * Update. The constructor picks the basket and makes one interval per targets group; each Update
 * refreshes the status, points, claimed thresholds and intervals, which then refresh their goals
 * from the same proto. Changes to Status are forwarded to statusChanged, so every Update raises
 * it. The progress change builds up over updates until ClearProgressChange resets it.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Events;
using Assets.Code.Model.Content.Events.ShortEvents;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;

namespace Assets.Code.Model.Events.ShortEvents
{
    /// <summary>
    /// A short event the player plays: the basket given to the player, its intervals with their
    /// goals, the player's points and the thresholds those points reach. Points gained and
    /// thresholds newly reached are kept as the progress change until ClearProgressChange.
    /// </summary>
    public class ShortEventModel : EventModel<ShortEventIntervalModel, ShortEventGoalModel>
    {
        private readonly BaseEventContentModel contentModel;
        private readonly ShortEventBasket basket;
        private readonly List<ShortEventIntervalModel> intervals;
        private readonly HashSet<string> claimedThresholds = new HashSet<string>();
        private bool pointsChanged;
        private bool updated;

        public ShortEventModel(ContentModel content, ShortEventInfo proto)
        {
            // The content found for the event id must be a BaseEventContentModel, or the cast
            // throws.
            contentModel = (BaseEventContentModel)content.GetShortEvent(proto.id.eventId);
            Id = new EventIdContentModel(proto.id.eventId, proto.id.instanceId);
            // A basket id matching none of the content's baskets falls back to the first basket;
            // content with no baskets makes First throw.
            basket = contentModel.Baskets.FirstOrDefault(b => b.Id == proto.basketId) ?? contentModel.Baskets.First();
            intervals = basket.TargetsGroups.Select(g => new ShortEventIntervalModel(g)).ToList();
            Status = new EventStatusModel();
            // Status.Update signals on every call, so statusChanged fires on each Update, even
            // when nothing changed.
            Status.update += NotifyChanged;
        }

        public override string TitleId
        {
            get { return contentModel.TitleId; }
        }

        public override string DescriptionId
        {
            get { return CurrentInterval.DescriptionId; }
        }

        public override AssetBundleEntryModel Icon
        {
            get { return CurrentInterval.Icon; }
        }

        public override AssetBundleEntryModel Thumbnail
        {
            get { return CurrentInterval.Thumbnail; }
        }

        public override int ShowPriority
        {
            get { return contentModel.ShowPriority; }
        }

        public override int Difficulty
        {
            get { return contentModel.Difficulty; }
        }

        /// <summary>
        /// The place of the current interval, from 1.
        /// </summary>
        public override int DayNumber
        {
            // CurrentInterval always comes from intervals, so the index is never -1; an active
            // third interval gives 3.
            get { return intervals.IndexOf(CurrentInterval) + 1; }
        }

        public override List<ShortEventIntervalModel> Intervals
        {
            get { return intervals; }
        }

        public override bool PointsChanged
        {
            get { return pointsChanged; }
        }

        /// <summary>
        /// The active interval, else the last one completed or past, else the first.
        /// </summary>
        public ShortEventIntervalModel CurrentInterval
        {
            get
            {
                // With statuses COMPLETED, PAST, NEXT_UNLOCKED, APPROACHING there is no active
                // interval, so the second one is current and DayNumber is 2.
                return intervals.FirstOrDefault(i => i.Status == EventIntervalStatus.ACTIVE)
                       ?? intervals.LastOrDefault(i => i.Status == EventIntervalStatus.COMPLETED || i.Status == EventIntervalStatus.PAST)
                       ?? intervals.First();
            }
        }

        public int Points { get; private set; }

        /// <summary>
        /// Lowest goal first.
        /// </summary>
        public List<ShortEventThresholdContentModel> Thresholds
        {
            get { return basket.Thresholds; }
        }

        public ShortEventProgressChange ProgressChange { get; private set; }

        /// <summary>
        /// The highest threshold the last gain reached; null when no gain reached one.
        /// </summary>
        public ShortEventThresholdContentModel LastChangedThreshold { get; private set; }

        public bool IsReached(ShortEventThresholdContentModel threshold)
        {
            return Points >= threshold.Goal;
        }

        public bool IsClaimed(ShortEventThresholdContentModel threshold)
        {
            return claimedThresholds.Contains(threshold.Id);
        }

        /// <summary>
        /// The thresholds reached whose reward the player has not claimed yet.
        /// </summary>
        public IEnumerable<ShortEventThresholdContentModel> ClaimableThresholds
        {
            get { return Thresholds.Where(t => IsReached(t) && !IsClaimed(t)); }
        }

        /// <summary>
        /// The first update sets the progress without counting it as a change.
        /// </summary>
        public void Update(ShortEventInfo proto)
        {
            Lock();
            Status.Update(ProtoEnumUtils.Convert(proto.status), proto.timeToStart, proto.timeToEnd);
            int previousPoints = Points;
            Points = proto.points;
            // The first update only sets Points, and a drop or no change in points counts as no
            // gain.
            if (updated && Points > previousPoints)
            {
                pointsChanged = true;
                // Thresholds are ordered lowest first, so LastOrDefault takes the highest one
                // crossed: with goals 100, 200 and 300 and points going from 90 to 250, it is 200.
                ShortEventThresholdContentModel reached = Thresholds.LastOrDefault(t => t.Goal > previousPoints && t.Goal <= Points);
                if (reached != null)
                {
                    LastChangedThreshold = reached;
                    ProgressChange = ShortEventProgressChange.ThresholdGain;
                }
                else if (ProgressChange == ShortEventProgressChange.None)
                {
                    ProgressChange = ShortEventProgressChange.PointsGain;
                }
            }
            updated = true;

            // The server's list replaces the whole set, so marks added by SetupClaimed last only
            // until the next Update.
            claimedThresholds.Clear();
            claimedThresholds.UnionWith(proto.claimedThresholds);

            // Each interval is matched to its proto by id and is given every goal progress, from
            // which its goals pick their own by goal id.
            Helper.UpdateModelsWithProtos(intervals, proto.intervals, (model, p) => model.Id == p.id, null, (model, p) => model.Update(p, proto.goals));
            // Interval Update never sets NEXT_UNLOCKED, so the mark is worked out again each time,
            // on the first interval that is still approaching.
            intervals.FirstOrDefault(i => i.Status == EventIntervalStatus.APPROACHING)?.SetupNextUnlocked();
            SignalUpdate();
            Unlock();
        }

        /// <summary>
        /// Marks the threshold as claimed before the server confirms it, so ClaimableThresholds
        /// drops it at once.
        /// </summary>
        public void SetupClaimed(ShortEventThresholdContentModel threshold)
        {
            claimedThresholds.Add(threshold.Id);
            SignalUpdate();
        }

        /// <summary>
        /// Points stay as they are, so the next gain is measured from the current points.
        /// </summary>
        public void ClearProgressChange()
        {
            pointsChanged = false;
            ProgressChange = ShortEventProgressChange.None;
            LastChangedThreshold = null;
        }
    }
}
