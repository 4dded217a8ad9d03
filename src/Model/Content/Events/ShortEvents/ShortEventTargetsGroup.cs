/*
 * A group of goals shown together from a start time, along with its texts and images. Goals are
 * gathered from the shared goal table: for each target in the message, every goal under that
 * target id whose target type matches is added. Goals are added in target order.
 */
using Assets.Code.Model.Proto.Content;
using System.Collections.Generic;

namespace Assets.Code.Model.Content.Events.ShortEvents
{
    public class ShortEventTargetsGroup
    {
        public ShortEventTargetsGroup(ShortEventTargetsGroupMsg msg, IReadOnlyDictionary<string, List<ShortEventGoalContentModel>> allGoals)
        {
            Id = msg.id;
            DetailDescriptionId = msg.detailId;
            CoverPhoto = AssetBundleEntryModel.Create(msg.coverPhoto);
            Icon = AssetBundleEntryModel.Create(msg.icon);
            Thumbnail = AssetBundleEntryModel.Create(msg.thumbnail);
            Description = msg.descriptionId;
            TranslationId = msg.translationId;
            TranslationParameter = msg.translationParameter;
            // ShortEventBasket sorts its groups by this start time.
            StartTime = new TimestampModel(msg.startTime);

            Goals = new List<ShortEventGoalContentModel>();
            msg.targets.ForEach(t =>
            {
                // A target id missing from allGoals throws KeyNotFoundException. A present id with
                // no goal of the target type adds nothing.
                foreach(var goal in allGoals[t.id])
                {
                    if(goal.TargetType == t.targetType)
                    {
                        Goals.Add(goal);
                    }
                }
            });
        }

        public string Id { get; }

        public string DetailDescriptionId { get; }

        public List<ShortEventGoalContentModel> Goals{ get; }

        public string TranslationId { get; }

        public string TranslationParameter { get; }

        internal TimestampModel StartTime { get; }

        public string Description { get; }

        public AssetBundleEntryModel Icon { get; }

        public AssetBundleEntryModel Thumbnail { get; }

        public AssetBundleEntryModel CoverPhoto { get; }
    }
}
