using Assets.Code.Model.Content.Quest;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Quest
{
    /// <summary>
    /// The player's progress in an achievement: how many of its levels were claimed and the progress
    /// toward the next one.
    /// </summary>
    public class AchievementModel : BaseUpdatableModel
    {
        private int level;
        private int progress;

        public AchievementModel(AchievementContentModel content)
        {
            Content = content;
        }

        public void Update(AchievementInfo info)
        {
            Lock();
            UpdateValue(ref level, info.level);
            UpdateValue(ref progress, info.progress);
            Unlock();
        }

        public AchievementContentModel Content { get; }

        public string Id
        {
            get { return Content.Id; }
        }

        public int Progress
        {
            get { return progress; }
        }

        /// <summary>
        /// The level being worked on; null when every level was claimed.
        /// </summary>
        public AchievementLevelContentModel CurrentLevel
        {
            get { return level < Content.AchievementLevelCount ? Content.GetAchievementLevel(level) : null; }
        }

        public bool IsClaimable
        {
            get { return CurrentLevel != null && progress >= CurrentLevel.Quest.TargetValue; }
        }

        /// <summary>
        /// A claimable achievement shows one notification.
        /// </summary>
        public int GetAmountNotification()
        {
            return IsClaimable ? 1 : 0;
        }
    }
}
