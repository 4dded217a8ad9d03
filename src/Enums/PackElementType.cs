namespace Assets.Code.Enums
{
	public enum PackElementType
	{
		/// <summary>
		/// The values are explicit, so reordering members keeps every number unchanged.
		/// </summary>
		BOOSTER = 0,
		GEAR = 1,
		LURE = 2,
		BUFF = 3,
		RESOURCE = 4,
		TIMED_BOOSTER = 5,
		PREMIUM_GEAR = 6,
		ROD = 7,
		RANDOM_LURES = 8,
		PREMIUM = 9,
	}
}
