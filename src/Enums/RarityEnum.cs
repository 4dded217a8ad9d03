namespace Assets.Code.Enums
{
	public enum RarityEnum
	{
		/// <summary>
		/// Same names and numbers as FishRarity, so a cast between them keeps the meaning.
		/// </summary>
		COMMON = 0,
		RARE = 1,
		EPIC = 2,
		LEGENDARY = 3,
		MYTHICAL = 4,
		SPECIAL = 5,
	}
}
