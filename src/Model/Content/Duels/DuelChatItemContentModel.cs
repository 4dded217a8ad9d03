/*
 * Turns a duel chat message entry into a chat item. The item is an icon when the message carries
 * an icon asset entry, and plain text otherwise.
 */
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Duels
{
	public class DuelChatItemContentModel
	{
		public string Id { get; private set; }
		public DuelChatItemType Type { get; private set; }
		public string TranslationId { get; private set; }
		public AssetBundleEntryModel Icon { get; private set; }

		public DuelChatItemContentModel(DuelChatMsg msg)
		{
			Id = msg.id;
			TranslationId = msg.translationId;

			if (msg.iconAssetBundleEntry != null)
			{ 
				Icon = AssetBundleEntryModel.Create(msg.iconAssetBundleEntry);
				Type = DuelChatItemType.Icon;
			}
			else
			{
				// Icon stays null for text items.
				Type = DuelChatItemType.Text;
			}
		}
	}
}
