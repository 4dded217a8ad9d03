/*
 * Picks the middle ring's look after a contest: a win, a loss or a draw.
 */
using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class ContestMiddleRingStateSwitch : StateSwitch<ContestMiddleRingStateParameter, ContestMiddleRingStateSwitch.State>
	{
		/// <summary>
		/// The finished contest's top bar inherits these states; duel results other than a win or
		/// loss map to CONTEST_DRAW.
		/// </summary>
		public enum State
		{
			CONTEST_WIN,
			CONTEST_LOSE,
			CONTEST_DRAW
		}

		/// <summary>
		/// CONTEST_WIN is used when no state is given.
		/// </summary>
		protected override State DefaultState
		{
			get
			{
				return State.CONTEST_WIN;
			}
		}

		protected override bool AreStatesEquals(State s1, State s2)
		{
			return s1 == s2;
		}
	}
}
