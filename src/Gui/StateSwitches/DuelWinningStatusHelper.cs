using Assets.Code.Model.Duels;

namespace Assets.Code.Gui.StateSwitches
{
	/// <summary>
	/// The look of a finished duel's result.
	/// </summary>
	public static class DuelWinningStatusHelper
	{
		/// <summary>
		/// The middle ring of the duel summary: a win, a loss or, for any other result, a draw.
		/// </summary>
		public static ContestMiddleRingStateSwitch.State ConvertToMiddleRingState(this DuelWinningStatus status)
		{
			switch (status)
			{
				case DuelWinningStatus.PLAYER_WINNING:
					return ContestMiddleRingStateSwitch.State.CONTEST_WIN;
				case DuelWinningStatus.OPPONENT_WINNING:
					return ContestMiddleRingStateSwitch.State.CONTEST_LOSE;
				default:
					return ContestMiddleRingStateSwitch.State.CONTEST_DRAW;
			}
		}
	}
}
