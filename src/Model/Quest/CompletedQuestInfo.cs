using Assets.Code.Enums;
using Assets.Code.Model.ClaimableRewards;

namespace Assets.Code.Model.Quest
{
    /// <summary>
    /// A quest the player has completed and the reward it gave, as the reward window shows it.
    /// </summary>
    public class CompletedQuestInfo
    {
        public CompletedQuestInfo(QuestType questType, string titleTranslation, ClaimableRewardModel reward)
        {
            QuestType = questType;
            TitleTranslation = titleTranslation;
            Reward = reward;
        }

        public QuestType QuestType { get; }

        /// <summary>
        /// The quest's title, translated.
        /// </summary>
        public string TitleTranslation { get; }

        public ClaimableRewardModel Reward { get; }
    }
}
