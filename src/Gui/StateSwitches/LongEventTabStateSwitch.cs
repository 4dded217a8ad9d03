using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class LongEventTabStateSwitch : StateSwitch<LongEventTabStateParameter, LongEventTabStateSwitch.State>
	{
		public enum State
		{
			AWAITING,
			START_IN,
			ACTIVE,
			DONE,
			PAST
		}

		/// <summary>
		/// AWAITING is used when no state is given.
		/// </summary>
		protected override State DefaultState
		{
			get
			{
				return State.AWAITING;
			}
		}

		protected override bool AreStatesEquals(State s1, State s2)
		{
			return s1 == s2;
		}
	}
}
