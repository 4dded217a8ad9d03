/*
 * Adds a translation id to the base item id; both are fixed at construction and only readable
 * afterwards.
 */
using Assets.Code.Model.Content.Quest.Condition;
using Assets.Code.Utils;

namespace Assets.Code.Model.Content.Item
{
	public class TranslatableItemContentModel : ItemContentModel
	{
		public TranslatableItemContentModel(string id, string translationId) : base(id)
		{
			TranslationId = translationId;
		}

		public string TranslationId { get; private set; }
	}
}
