using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class DraftCardsStateSwitch : StateSwitch<DraftCardsStateParameter, DraftCardsStateSwitch.State>
	{
		/// <summary>
		/// A, B and C are the names PackElement uses for the same three states.
		/// </summary>
		public enum State
		{
			BASIC,
			TWO_CARDS,
			THREE_CARDS,
			A = BASIC,
			B = TWO_CARDS,
			C = THREE_CARDS
		}

		/// <summary>
		/// BASIC is used when no state is given.
		/// </summary>
		protected override State DefaultState
		{
			get
			{
				return State.BASIC;
			}
		}

		protected override bool AreStatesEquals(State s1, State s2)
		{
			return s1 == s2;
		}
	}
}
