/*
 * Condition whose lowercased value names a fish size category; the placeholder becomes that
 * category's translated name.
 */
using Assets.Code.Model.Content.Fish;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using System.Collections.Generic;

namespace Assets.Code.Model.Content.Quest.Condition
{
	internal class SizeQuestConditionContentModel : QuestConditionContentModel
	{
		private readonly IDictionary<string, FishSizeCategoryContentModel> fishSizeCategories;

		public SizeQuestConditionContentModel(QuestConditionTypeEnumProto conditionType, string value, IDictionary<string, FishSizeCategoryContentModel> fishSizeCategories) : base(conditionType, value)
		{
			this.fishSizeCategories = fishSizeCategories;
		}

		protected override string CreateTranslationReplacementValue()
		{
			// Looked up lazily, so an unknown category throws KeyNotFoundException only when the
			// text is first requested.
			return Lockit.GetLockit(fishSizeCategories[translationReplacementId].TranslationId);
		}
	}
}
