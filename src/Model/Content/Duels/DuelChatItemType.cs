namespace Assets.Code.Model.Content.Duels
{
	public enum DuelChatItemType
	{
		/// <summary>
		/// Values follow the declaration order; inserting a member shifts the later ones.
		/// </summary>
		Text,
		Icon,
	}
}
