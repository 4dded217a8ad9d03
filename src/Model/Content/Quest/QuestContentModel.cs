/*
 * Models quests built from QuestMsg data. Each quest has a goal and a list of conditions that
 * supply placeholder keys and values. Translate fills a Lockit text with them and caches the
 * result in a field owned by the caller. Story quests reuse a base quest message looked up by id,
 * add tutor, intro and outro data, and translate their title and description the same way. A story
 * group sorts its quests by order.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.Content.Fish;
using Assets.Code.Model.Content.Quest.Condition;
using Assets.Code.Model.Content.Item;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using UnityEngine;

namespace Assets.Code.Model.Content.Quest
{
	public class QuestGoalContentModel
	{
		public static QuestGoalContentModel CreateFromQuestMsg(QuestMsg questMsg)
		{
			return new QuestGoalContentModel(questMsg.goal.goalType, questMsg.goal.value);
		}

		private QuestGoalContentModel(QuestGoalTypeEnumProto goalTypeProto, float goalValue)
		{
			// The key is "{qg_" plus the lowercased goal type name and "}", matching the format
			// used for condition keys.
			TranslationReplacementKey = "{qg_" + goalTypeProto.ToString().ToLowerInvariant() + "}";
			// float.ToString uses the current culture, so 2.5 may appear as "2.5" or "2,5" in the
			// text.
			TranslationReplacementValue = goalValue.ToString();
		}

		public string TranslationReplacementKey { get; private set; }

		public string TranslationReplacementValue { get; private set; }
	}

	public abstract class QuestContentModel : TranslatableItemContentModel
	{
		private readonly QuestGoalContentModel questGoal;
		private readonly List<QuestConditionContentModel> questConditions;

		private string translation;

		public abstract QuestType Type { get; }

		protected QuestContentModel(IDictionary<string, RewardContentModel> rewards, IDictionary<string, FishSizeCategoryContentModel> fishSizeCategories, Dictionary<string, Fish.FishContentModel> fish,  QuestMsg quest) : base(quest.id, quest.translationId)
		{
			TargetValue = quest.goal.value;
			// A null or empty reward id leaves Reward null, which HasReward reports; a non-empty
			// id missing from the table throws KeyNotFoundException.
			if (!string.IsNullOrEmpty(quest.reward)) {
				Reward = rewards[quest.reward];
			}
			questGoal = QuestGoalContentModel.CreateFromQuestMsg(quest);
			questConditions = QuestConditionContentModel.CreateFromQuestMsg(quest, fishSizeCategories, fish);
			IsFTUEChampionshipQuest = quest.isFTUEChampionshipQuest;
		}

		public float TargetValue { get; }


		public RewardContentModel Reward { get; }

		public bool IsFTUEChampionshipQuest { get; }

		public bool HasReward
		{
			get { return Reward != null; }
		}

		public string ConditionTranslation
		{
			get { return Translate(ref translation, TranslationId); }
		}

		public FishQuestConditionContentModel FishCondition
		{
			// Returns the first FISH condition, or null if there is none; the cast holds because
			// the condition factory creates a FishQuestConditionContentModel for every FISH
			// message.
			get { return questConditions.Where(condition => condition.Type == QuestConditionTypeEnumProto.FISH).Select(condition => (FishQuestConditionContentModel)condition).FirstOrDefault(); }
		}

		public bool HasRarityCondition
		{
			// FISH_GROUP_RARITY has no dedicated subclass, so these conditions are base instances
			// and only their type is checked here.
			get { return questConditions.Any(condition => condition.Type == QuestConditionTypeEnumProto.FISH_GROUP_RARITY); }
		}

		public bool HasSizeCondition
		{
			get { return questConditions.Any(condition => condition.Type == QuestConditionTypeEnumProto.FISH_SIZECATEGORY); }
		}

		/// <summary>
		/// Builds the text once per cache field. The goal key is replaced first, then each
		/// condition key in message order, and each condition computes its own value on first use.
		/// For example, a text with a {qc_fish} placeholder over fish trout and bass gets their
		/// translated names joined by a comma. Placeholders without a matching model stay literal.
		/// </summary>
		protected string Translate(ref string translationValue, string translationId)
		{
			if (translationValue != null)
			{
				return translationValue;
			}
			translationValue = Lockit.GetLockit(translationId).Replace(questGoal.TranslationReplacementKey, questGoal.TranslationReplacementValue);
			foreach (QuestConditionContentModel condition in questConditions)
			{
				translationValue = translationValue.Replace(condition.TranslationReplacementKey, condition.TranslationReplacementValue);
			}
			return translationValue;
		}
	}

	public class StoryQuestContentModel : TutorQuestContentModel
	{
		private string descriptionTranslation;
		private string titleTranslation;

		/// <summary>
		/// The quest data itself comes from the base story quest message named by questID; a
		/// missing quest id or tutor id throws KeyNotFoundException.
		/// </summary>
		public StoryQuestContentModel(
			IDictionary<string, RewardContentModel> rewards,
			IDictionary<string, FishSizeCategoryContentModel> fishSizeCategories,
			Dictionary<string, Fish.FishContentModel> allFish, IDictionary<string, Tutor.TutorAssetBundleContentModel> tutors,
			IDictionary<string, QuestMsg> baseStoryQuests, StoryQuestMsg storyQuest
		) : base(rewards, fishSizeCategories, allFish, baseStoryQuests[storyQuest.questID])
		{
			Tutor = tutors[storyQuest.characterID];
			IntroTranslations = storyQuest.introTranslations;
			OutroTranslations = storyQuest.outroTranslations;
			TitleTranslationId = storyQuest.titleTranslationId;
			DescriptionTranslationId = storyQuest.questDescriptionId;
			ThumbnailIcon = AssetBundleEntryModel.Create(storyQuest.thumbnailIcon);
		}

		/// <summary>
		/// Title and description use their own cache fields but the same goal and condition
		/// substitutions as the condition text.
		/// </summary>
		public string TitleTranslation
		{
			get { return Translate(ref titleTranslation, TitleTranslationId); }
		}

		public string DescriptionTranslation
		{
			get { return Translate(ref descriptionTranslation, DescriptionTranslationId); }
		}

		public override QuestType Type
		{
			get { return QuestType.STORY; }
		}

		private string TitleTranslationId { get; }

		private string DescriptionTranslationId { get; }

		public AssetBundleEntryModel ThumbnailIcon { get; }
	}

	public class StoryQuestsGroupContentModel
	{
		public StoryQuestsGroupContentModel(
			StoryQuestsGroupMsg msg, Dictionary<string, Fish.FishContentModel> fish, IDictionary<string, RewardContentModel> rewards,
			IDictionary<string, FishSizeCategoryContentModel> fishSizeCategories, IDictionary<string, Tutor.TutorAssetBundleContentModel> tutors,
			IDictionary<string, QuestMsg> baseStoryQuests
		)
		{
			// Sorts the message list in place, so StoryQuests follow ascending order.
			msg.storyQuests.Sort((a, b) => a.order.CompareTo(b.order));
			StoryQuests = msg.storyQuests.ConvertAll(quest =>
				new StoryQuestContentModel(rewards, fishSizeCategories, fish, tutors, baseStoryQuests, quest)
			).ToArray();
		}
		public StoryQuestContentModel[] StoryQuests  { get; }
	}

	public abstract class TutorQuestContentModel : QuestContentModel
	{
		protected TutorQuestContentModel(IDictionary<string, RewardContentModel> rewards, IDictionary<string, FishSizeCategoryContentModel> fishSizeCategories, Dictionary<string, Fish.FishContentModel> allFish, QuestMsg quest) : base(rewards, fishSizeCategories, allFish, quest)
		{
		}

		/// <summary>
		/// Filled by subclasses after the base constructor runs; the base class sets none of these.
		/// </summary>
		public Tutor.TutorAssetBundleContentModel Tutor { get; protected set; }

		public ICollection<string> IntroTranslations { get; protected set; }

		public ICollection<string> OutroTranslations { get; protected set; }
	}
}
