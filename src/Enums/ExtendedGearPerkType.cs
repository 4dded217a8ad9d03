namespace Assets.Code.Enums
{
	public enum ExtendedGearPerkType
	{
		/// <summary>
		/// Values follow the declaration order; inserting a member shifts the later ones.
		/// </summary>
		FISH,
		IN_CHAMPIONSHIP,
		IN_DUEL,
	}
}
