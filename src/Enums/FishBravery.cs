namespace Assets.Code.Enums
{
	public enum FishBravery
	{
		/// <summary>
		/// Values follow the declaration order; inserting a member shifts the later ones.
		/// </summary>
		SHY,
		NORMAL,
		BRAVE,
	}
}
