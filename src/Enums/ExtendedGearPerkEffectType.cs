namespace Assets.Code.Enums
{
	public enum ExtendedGearPerkEffectType
	{
		/// <summary>
		/// The value is explicit, so adding members later leaves it at 0.
		/// </summary>
		GPE_FISH_WEIGHT = 0,
	}
}
