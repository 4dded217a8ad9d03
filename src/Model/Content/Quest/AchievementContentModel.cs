/*
 * Builds an achievement from its message as an ordered array of levels. Each level pairs a quest
 * and a reward, both resolved from lookup tables passed in. AchievementQuestContentModel is the
 * quest variant these levels reference.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.Content.Fish;
using Assets.Code.Model.Content.Item;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;
using UnityEngine;

namespace Assets.Code.Model.Content.Quest
{
	public class AchievementContentModel : TranslatableItemContentModel
	{
		private readonly AchievementLevelContentModel[] achievementLevels;

		public AchievementContentModel(IDictionary<string, RewardContentModel> rewards, IDictionary<string, AchievementQuestContentModel> quests, AchievementMsg achievementMsg) : base(achievementMsg.id, achievementMsg.titleTranslationId)
		{
			// Sorts the message's own list in place by order before converting, so index 0 holds
			// the lowest order.
			achievementMsg.achievementLevels.Sort((a, b) => a.order.CompareTo(b.order));
			achievementLevels = achievementMsg.achievementLevels.ConvertAll(achievementLevelMsg => new AchievementLevelContentModel(rewards, quests, achievementLevelMsg)).ToArray();
		}

		/// <summary>
		/// Level is a zero-based array index; values outside 0 to AchievementLevelCount minus 1
		/// throw IndexOutOfRangeException.
		/// </summary>
		public AchievementLevelContentModel GetAchievementLevel(int level)
		{
			return achievementLevels[level];
		}

		public int AchievementLevelCount
		{
			get { return achievementLevels.Length; }
		}
	}

	public class AchievementLevelContentModel
	{
		public AchievementLevelContentModel(IDictionary<string, RewardContentModel> rewards, IDictionary<string, AchievementQuestContentModel> quests, AchievementLevelMsg achievementLevelMsg)
		{
			// Both lookups throw KeyNotFoundException when the message names an id absent from the
			// supplied dictionaries.
			Quest = quests[achievementLevelMsg.questId];
			Reward = rewards[achievementLevelMsg.rewardId];
		}

		public AchievementQuestContentModel Quest { get; }
		public RewardContentModel Reward { get; }
	}

	public class AchievementQuestContentModel : QuestContentModel
	{
		public AchievementQuestContentModel(IDictionary<string, RewardContentModel> rewards, IDictionary<string, FishSizeCategoryContentModel> fishSizeCategories, Dictionary<string, Fish.FishContentModel> fish, QuestMsg quest) : base(rewards, fishSizeCategories, fish, quest) { }

		public override QuestType Type
		{
			get { return QuestType.ACHIEVEMENT; }
		}
	}
}
