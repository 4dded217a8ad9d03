namespace Assets.Code.Model.Content.Events.ShortEvents
{
	public enum ShortEventIntGoalTarget
	{
		/// <summary>
		/// Values follow the declaration order; inserting a member shifts the later ones.
		/// </summary>
		Level,
		Streak,
	}
}
