namespace Assets.Code.Enums
{
	public enum ResourceType
	{
		/// <summary>
		/// The values are explicit and stay fixed when members are reordered.
		/// </summary>
		SOFT_CURRENCY = 0,
		HARD_CURRENCY = 1,
	}
}
