using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Quest;
using Assets.Code.Model.Content.Quest.Condition;
using Assets.Code.Model.Content.Reward;

namespace Assets.Code.Model.Quest
{
    /// <summary>
    /// A quest of a fishery's story and the player's progress in it; done once the progress reaches
    /// the quest's goal.
    /// </summary>
    public class StoryQuestModel : BaseUpdatableModel
    {
        private float currentValue;

        public StoryQuestModel(StoryQuestContentModel content)
        {
            Content = content;
        }

        public void SetProgress(float value)
        {
            UpdateValue(ref currentValue, value);
        }

        public StoryQuestContentModel Content { get; }

        public float CurrentValue
        {
            get { return currentValue; }
        }

        public float TargetValue
        {
            get { return Content.TargetValue; }
        }

        public bool IsCompleted
        {
            get { return currentValue >= Content.TargetValue; }
        }

        public string TitleTranslation
        {
            get { return Content.TitleTranslation; }
        }

        public string DescriptionTranslation
        {
            get { return Content.DescriptionTranslation; }
        }

        public string ConditionTranslation
        {
            get { return Content.ConditionTranslation; }
        }

        public AssetBundleEntryModel ThumbnailIcon
        {
            get { return Content.ThumbnailIcon; }
        }

        public FishQuestConditionContentModel FishCondition
        {
            get { return Content.FishCondition; }
        }

        public bool IsFTUEChampionshipQuest
        {
            get { return Content.IsFTUEChampionshipQuest; }
        }

        /// <summary>
        /// The pack the quest rewards, as the reward gives it for the player now.
        /// </summary>
        public PackContentModel Pack
        {
            get { return Content.Reward.CurrentPack; }
        }
    }
}
