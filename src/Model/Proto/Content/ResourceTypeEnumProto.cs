namespace Assets.Code.Model.Proto.Content
{
	/// <summary>
	/// SOFT_CURRENCY is 0, so an unset resource type reads as SOFT_CURRENCY.
	/// </summary>
	public enum ResourceTypeEnumProto
	{
		SOFT_CURRENCY = 0,
		HARD_CURRENCY = 1,
	}
}
