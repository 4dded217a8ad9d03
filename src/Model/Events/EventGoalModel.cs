using Assets.Code.Model.Content.Events;

namespace Assets.Code.Model.Events
{
    /// <summary>
    /// One goal of an event interval: what it asks, what a contribution to it is worth, and where
    /// its shortcut leads.
    /// </summary>
    public abstract class EventGoalModel : BaseUpdatableModel
    {
        public abstract EventShortcutContentModel Shortcut { get; }

        public abstract float PointsForContribution { get; }

        public abstract bool PointsForContributionSpecified { get; }

        public abstract string Description { get; }

        public abstract bool IsFinished { get; }
    }
}
