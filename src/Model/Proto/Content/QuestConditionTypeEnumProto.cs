namespace Assets.Code.Model.Proto.Content
{
	/// <summary>
	/// The integer values are what travel on the wire, so keep existing numbers fixed.
	/// </summary>
	public enum QuestConditionTypeEnumProto
	{
		FISH = 0,
		POINTS = 1,
		WEIGHT = 2,
		FISH_SIZECATEGORY = 3,
		FISH_GROUP_RARITY = 4,
	}
}
