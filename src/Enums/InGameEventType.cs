namespace Assets.Code.Enums
{
	public enum InGameEventType
	{
		/// <summary>
		/// Values follow the declaration order; inserting a member shifts the later ones.
		/// </summary>
		SCHEDULED,
		FISHERY,
	}
}
