using Assets.Code.Model.Content.Events;
using Assets.Code.Model.Content.Events.ShortEvents;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Events.ShortEvents
{
    /// <summary>
    /// A short event goal and the player's contributions to it; each contribution is worth the
    /// goal's points.
    /// </summary>
    public class ShortEventGoalModel : EventGoalModel
    {
        private readonly ShortEventGoalContentModel contentModel;

        public ShortEventGoalModel(ShortEventGoalContentModel contentModel)
        {
            this.contentModel = contentModel;
        }

        public string Id
        {
            get { return contentModel.Id; }
        }

        public override EventShortcutContentModel Shortcut
        {
            get { return contentModel.Shortcut; }
        }

        /// <summary>
        /// Points earned per contribution; with Points 5, three contributions are worth 15.
        /// </summary>
        public override float PointsForContribution
        {
            get { return contentModel.Points; }
        }

        public override bool PointsForContributionSpecified
        {
            get { return contentModel.PointsSpecified; }
        }

        public override string Description
        {
            get { return contentModel.Description; }
        }

        /// <summary>
        /// Set only by Update, from the server's count.
        /// </summary>
        public int Contributions { get; private set; }

        public bool HasContributionLimit
        {
            get { return contentModel.HashContributionLimit; }
        }

        public int ContributionLimit
        {
            get { return contentModel.ContributionLimit; }
        }

        /// <summary>
        /// A goal without a limit is never finished.
        /// </summary>
        public override bool IsFinished
        {
            // With a limit of 10, the goal is finished at 10 or more contributions.
            get { return HasContributionLimit && Contributions >= ContributionLimit; }
        }

        public void Update(ShortEventGoalProgressInfo proto)
        {
            // The count is replaced, not added to, before listeners are signalled.
            Contributions = proto.contributions;
            SignalUpdate();
        }
    }
}
