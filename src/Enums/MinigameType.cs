namespace Assets.Code.Enums
{
	/// <summary>
	/// The kind of fishing the minigame plays.
	/// </summary>
	public enum MinigameType
	{
		NORMAL = 0,
	}
}
