using System.Collections.Generic;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Item.Lure;
using Assets.Code.Model.Quest;

namespace Assets.Code.Model.Player
{
    /// <summary>
    /// A fishery as the player knows it.
    /// </summary>
    public class FisheryModel : BaseUpdatableModel
    {
        private bool isUnlocked;

        public FisheryModel(FisheryContentModel content)
        {
            Content = content;
            StoryQuestsModel = new StoryQuestsModel(content.StoryQuests);
            StoryQuestsModel.update += SignalUpdate;
        }

        public FisheryContentModel Content { get; }

        public string Id
        {
            get { return Content.Id; }
        }

        public string TranslationId
        {
            get { return Content.TranslationId; }
        }

        /// <summary>
        /// The fishery's place in the content's order, from 0.
        /// </summary>
        public int Index
        {
            get { return Content.Index; }
        }

        public AssetBundleEntryModel SmallIcon
        {
            get { return Content.SmallIcon; }
        }

        /// <summary>
        /// The player's level that unlocks the fishery.
        /// </summary>
        public int MinimalLevel
        {
            get { return Content.MinimalLevel; }
        }

        /// <summary>
        /// The lures of the fishery's fish.
        /// </summary>
        public IEnumerable<LureContentModel> Lures
        {
            get { return Content.Lures; }
        }

        public bool IsUnlocked
        {
            get { return isUnlocked; }
        }

        /// <summary>
        /// The player fishes here: the fishery is unlocked.
        /// </summary>
        public bool IsActive
        {
            get { return isUnlocked; }
        }

        /// <summary>
        /// The player's gear for the fishery; null until the player is known.
        /// </summary>
        public ExtendedGearModel ExtendedGearModel { get; private set; }

        public void SetExtendedGearModel(ExtendedGearModel extendedGearModel)
        {
            ExtendedGearModel = extendedGearModel;
            extendedGearModel.SetFishery(this);
        }

        /// <summary>
        /// The player who fishes here; null until the player is known.
        /// </summary>
        public PlayerModel Player { get; private set; }

        public void SetPlayer(PlayerModel player)
        {
            Player = player;
        }

        /// <summary>
        /// The fishery's story and how far the player is in it.
        /// </summary>
        public StoryQuestsModel StoryQuestsModel { get; }

        /// <summary>
        /// The story quest the player is on; null once the story is done.
        /// </summary>
        public StoryQuestModel CurrentStoryQuest
        {
            get { return StoryQuestsModel.Current; }
        }

        public int CompletedStoryQuestCount
        {
            get { return StoryQuestsModel.CompletedCount; }
        }

        public int StoryQuestCount
        {
            get { return StoryQuestsModel.Count; }
        }

        public void SetUnlocked(bool unlocked)
        {
            UpdateValue(ref isUnlocked, unlocked);
        }
    }
}
