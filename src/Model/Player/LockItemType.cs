namespace Assets.Code.Model.Player
{
	/// <summary>
	/// What a single lock waits for; the proto lock types, numbered from 1, follow this order.
	/// </summary>
	public enum LockItemType
	{
		LEVEL,
		FISHERY,
	}
}
