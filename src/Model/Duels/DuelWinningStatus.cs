namespace Assets.Code.Model.Duels
{
	public enum DuelWinningStatus
	{
		/// <summary>
		/// The values are explicit and stay fixed when members are reordered.
		/// </summary>
		PLAYER_WINNING = 0,
		OPPONENT_WINNING = 1,
		DRAW = 2,
	}
}
