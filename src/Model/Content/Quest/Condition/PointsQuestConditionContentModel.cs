/*
 * Condition whose placeholder text is the raw value as given, kept separately because the base
 * class only stores a lowercased copy.
 */
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Quest.Condition
{
	internal class PointsQuestConditionContentModel : QuestConditionContentModel
	{
		private string value;

		public PointsQuestConditionContentModel(QuestConditionTypeEnumProto conditionTypeProto, string value) : base(conditionTypeProto, value)
		{
			this.value = value;
		}

		protected override string CreateTranslationReplacementValue()
		{
			return value;
		}
	}
}
