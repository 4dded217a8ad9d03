/*
 * Condition whose value lists fish ids separated by spaces; its placeholder becomes the fishes'
 * translated names joined by commas.
 */
using System.Linq;
using Assets.Code.Model.Content.Fish;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using System.Collections.Generic;

namespace Assets.Code.Model.Content.Quest.Condition
{
	public class FishQuestConditionContentModel : QuestConditionContentModel
	{
		public FishQuestConditionContentModel(QuestConditionTypeEnumProto conditionType, string value, Dictionary<string, FishContentModel> fish) : base(conditionType, value)
		{
			// Uses the lowercased id, so fish dictionary keys must be lowercase. An unknown id
			// throws KeyNotFoundException, and so does an empty one from doubled spaces.
			Fish = translationReplacementId.Split(new[] { ' ' }).Select(fishId => fish[fishId]).ToArray();
		}

		public FishContentModel[] Fish { get; private set; }

		protected override string CreateTranslationReplacementValue()
		{
			return string.Join(", ", Fish.Select(fish => Lockit.GetLockit(fish.TranslationId)).ToArray());
		}
	}
}
