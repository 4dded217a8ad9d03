using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Content.Quest;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Quest
{
    /// <summary>
    /// A fishery's story: its quests in their order, done one after another. The current quest is the
    /// first not yet claimed; null once all are.
    /// </summary>
    public class StoryQuestsModel : BaseUpdatableModel
    {
        private readonly List<StoryQuestModel> quests;
        private int completedCount;
        private bool isNew;

        public StoryQuestsModel(IEnumerable<StoryQuestContentModel> content)
        {
            quests = content.Select(q => new StoryQuestModel(q)).ToList();
            quests.ForEach(q => q.update += SignalUpdate);
        }

        /// <summary>
        /// How far the player is in the story: the quests claimed and the progress in the current one.
        /// </summary>
        public void Update(StoryQuestInfo info)
        {
            Lock();
            UpdateValue(ref completedCount, Math.Min(info.completedQuests, quests.Count));
            if (Current != null)
            {
                Current.SetProgress(info.progress);
            }
            Unlock();
        }

        public StoryQuestModel Current
        {
            get { return completedCount < quests.Count ? quests[completedCount] : null; }
        }

        public int CompletedCount
        {
            get { return completedCount; }
        }

        public int Count
        {
            get { return quests.Count; }
        }

        public void MarkNew()
        {
            UpdateValue(ref isNew, true);
        }
    }
}
