namespace Assets.Code.Model.Content.Setting
{
	public enum StoryQuestViewType
	{
		/// <summary>
		/// Values follow the declaration order; None is last, at 2.
		/// </summary>
		Window,
		Mainscreen,
		None,
	}
}
