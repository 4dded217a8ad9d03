using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class RateUsWindowStateSwitch : StateSwitch<RateUsWindowStateParameter, RateUsWindowStateSwitch.State>
	{
		public enum State
		{
			BASIC,
			COMMENT
		}

		/// <summary>
		/// BASIC, the star rating, is used when no state is given.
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
