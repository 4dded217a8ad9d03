using System;
using Assets.Code.Model.Content.Events;

namespace Assets.Code.Model.Events
{
    /// <summary>
    /// An event as the player sees it: a short event or a clan event. statusChanged tells when the
    /// event's status (state and times) changes; update, when anything in it does.
    /// </summary>
    public abstract class EventModel : BaseUpdatableModel
    {
        public event Action statusChanged;

        public EventIdContentModel Id { get; protected set; }

        public EventStatusModel Status { get; protected set; }

        public abstract string TitleId { get; }

        public abstract string DescriptionId { get; }

        public abstract AssetBundleEntryModel Icon { get; }

        public abstract AssetBundleEntryModel Thumbnail { get; }

        public abstract int ShowPriority { get; }

        public abstract int Difficulty { get; }

        public abstract int DayNumber { get; }

        /// <summary>
        /// Whether the player's points changed since the last ClearProgressChange.
        /// </summary>
        public abstract bool PointsChanged { get; }

        protected void NotifyChanged()
        {
            if (statusChanged != null)
            {
                statusChanged();
            }
        }
    }
}
