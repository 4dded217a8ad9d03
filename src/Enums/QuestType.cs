namespace Assets.Code.Enums
{
	public enum QuestType
	{
		/// <summary>
		/// Values follow the declaration order; inserting a member shifts the later ones.
		/// </summary>
		STORY,
		ACHIEVEMENT,
	}
}
