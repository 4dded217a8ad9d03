/*
 * Turns quest condition messages into models that each know a placeholder key and how to produce
 * its replacement text. The factory picks a subclass by condition type. Unlisted types fall back
 * to the base class, which translates the lowercased value through Lockit.
 */
using Assets.Code.Enums;
using Assets.Code.Model.Content.Fish;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using System.Collections.Generic;

namespace Assets.Code.Model.Content.Quest.Condition
{
	public class QuestConditionContentModel
	{
		public static List<QuestConditionContentModel> CreateFromQuestMsg(QuestMsg questMsg, IDictionary<string, FishSizeCategoryContentModel> fishSizeCategories, Dictionary<string, Fish.FishContentModel> fish)
		{
			return questMsg.conditions.ConvertAll(condition => CreateCondition(condition, fishSizeCategories, fish));
		}

		private static QuestConditionContentModel CreateCondition(ConditionMsg conditionMsg, IDictionary<string, FishSizeCategoryContentModel> fishSizeCategories, Dictionary<string, Fish.FishContentModel> fish)
		{
			// Only FISH, POINTS, WEIGHT and FISH_SIZECATEGORY get dedicated subclasses; the
			// FishCondition cast in QuestContentModel relies on this mapping for FISH.
			switch (conditionMsg.conditionType)
			{
				case QuestConditionTypeEnumProto.FISH:
					return new FishQuestConditionContentModel(conditionMsg.conditionType, conditionMsg.value, fish);
				case QuestConditionTypeEnumProto.POINTS:
					return new PointsQuestConditionContentModel(conditionMsg.conditionType, conditionMsg.value);
				case QuestConditionTypeEnumProto.WEIGHT:
					return new WeightQuestConditionContentModel(conditionMsg.conditionType, conditionMsg.value);
				case QuestConditionTypeEnumProto.FISH_SIZECATEGORY:
					return new SizeQuestConditionContentModel(conditionMsg.conditionType, conditionMsg.value, fishSizeCategories);
				default:
					return new QuestConditionContentModel(conditionMsg.conditionType, conditionMsg.value);
			}
		}

		protected readonly string translationReplacementId;

		private string translationReplacementValue;

		protected QuestConditionContentModel(QuestConditionTypeEnumProto conditionTypeProto, string value)
		{
			Type = conditionTypeProto;
			// For example, a POINTS condition gets the key "{qc_points}"; a null value makes
			// ToLowerInvariant throw.
			TranslationReplacementKey = "{qc_" + conditionTypeProto.ToString().ToLowerInvariant() + "}";
			translationReplacementId = value.ToLowerInvariant();
		}

		public string TranslationReplacementKey { get; }

		public string TranslationReplacementValue
		{
			// Computed on first read and cached; a null result would be recomputed on every read.
			get { return translationReplacementValue ?? (translationReplacementValue = CreateTranslationReplacementValue()); }
		}

		public QuestConditionTypeEnumProto Type { get; }

		/// <summary>
		/// Subclasses override this to supply text without a Lockit lookup, or to look it up
		/// through a different id.
		/// </summary>
		protected virtual string CreateTranslationReplacementValue()
		{
			 return Lockit.GetLockit(translationReplacementId);
		}
	}
}
