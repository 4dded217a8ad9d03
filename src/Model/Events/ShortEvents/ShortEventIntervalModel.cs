using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Content.Events.ShortEvents;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;

namespace Assets.Code.Model.Events.ShortEvents
{
    /// <summary>
    /// A group of short event goals open for a time (the targets group of the event's basket).
    /// </summary>
    public class ShortEventIntervalModel : EventIntervalModel<ShortEventGoalModel>
    {
        private readonly ShortEventTargetsGroup contentModel;
        private readonly List<ShortEventGoalModel> goals;

        public ShortEventIntervalModel(ShortEventTargetsGroup contentModel)
        {
            this.contentModel = contentModel;
            goals = contentModel.Goals.Select(g => new ShortEventGoalModel(g)).ToList();
            Status = EventIntervalStatus.APPROACHING;
        }

        public string Id
        {
            get { return contentModel.Id; }
        }

        public override List<ShortEventGoalModel> Goals
        {
            get { return goals; }
        }

        public override string Title
        {
            get { return Lockit.GetLockit(contentModel.TranslationId); }
        }

        public string TranslationId
        {
            get { return contentModel.TranslationId; }
        }

        public string TranslationParameter
        {
            get { return contentModel.TranslationParameter; }
        }

        public string DescriptionId
        {
            get { return contentModel.Description; }
        }

        public string DetailDescriptionId
        {
            get { return contentModel.DetailDescriptionId; }
        }

        public AssetBundleEntryModel CoverPhoto
        {
            get { return contentModel.CoverPhoto; }
        }

        public AssetBundleEntryModel Icon
        {
            get { return contentModel.Icon; }
        }

        public AssetBundleEntryModel Thumbnail
        {
            get { return contentModel.Thumbnail; }
        }

        /// <summary>
        /// Not started yet: its goals cannot be played.
        /// </summary>
        public bool IsLocked
        {
            get { return Status == EventIntervalStatus.APPROACHING || Status == EventIntervalStatus.NEXT_UNLOCKED; }
        }

        /// <summary>
        /// Completed wins over active; an interval neither completed nor active is approaching while
        /// it has time to its start, else past. The goals take the progress given for their ids.
        /// </summary>
        public void Update(ShortEventIntervalInfo proto, List<ShortEventGoalProgressInfo> goalProgresses)
        {
            Status = proto.completed
                ? EventIntervalStatus.COMPLETED
                : proto.active
                    ? EventIntervalStatus.ACTIVE
                    : proto.timeToStart > 0
                        ? EventIntervalStatus.APPROACHING
                        : EventIntervalStatus.PAST;
            TimeToStart = TimeModel.FromSecondsFromNow(proto.timeToStart);
            TimeToEnd = TimeModel.FromSecondsFromNow(proto.timeToEnd);
            Helper.UpdateModelsWithProtos(goals, goalProgresses, (model, p) => model.Id == p.goalId, null, (model, p) => model.Update(p));
        }

        /// <summary>
        /// Marks an approaching interval as the next to open.
        /// </summary>
        public void SetupNextUnlocked()
        {
            Status = EventIntervalStatus.NEXT_UNLOCKED;
        }
    }
}
