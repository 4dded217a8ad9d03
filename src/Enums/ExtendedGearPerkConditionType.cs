namespace Assets.Code.Enums
{
	public enum ExtendedGearPerkConditionType
	{
		/// <summary>
		/// The values are explicit and stay fixed when members are reordered.
		/// </summary>
		FISH = 0,
		IN_CHAMPIONSHIP = 1,
	}
}
