namespace Assets.Code.Enums
{
	/// <summary>
	/// Rarity of a lure card; BASIC is a fishery's own lure and counts as COMMON among booster rarities.
	/// </summary>
	public enum LureRarity
	{
		BASIC = 0,
		COMMON = 1,
		RARE = 2,
		EPIC = 3,
		LEGENDARY = 4,
		MYTHICAL = 5,
		SPECIAL = 6,
	}
}
