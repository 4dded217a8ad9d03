namespace Assets.Code.Model.Proto
{
	public enum DuelResult
	{
		/// <summary>
		/// The values are wire numbers. An unset result reads as PLAYER_WINNING because that member
		/// is 0.
		/// </summary>
		PLAYER_WINNING = 0,
		OPPONENT_WINNING = 1,
		DRAW = 2,
	}
}
