namespace Assets.Code.Managers.DuelsManager
{
	/// <summary>
	/// Where a duel stood when the game came back to it after a login; None when there was no duel.
	/// </summary>
	public enum ReconnectState
	{
		None,
		WaitingForOpponentChooseFish,
		ChoosingFish,
		InDuel,
		AfterDuel,
	}
}
