using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class StarsStateSwitch : StateSwitch<StarsStateParameter, StarsStateSwitch.State>
	{
		public enum State
		{
			STAR1,
			STAR2,
			STAR3,
			STAR4,
			STAR5
		}

		/// <summary>
		/// STAR1 is used when no level is given.
		/// </summary>
		protected override State DefaultState
		{
			get
			{
				return State.STAR1;
			}
		}

		protected override bool AreStatesEquals(State s1, State s2)
		{
			return s1 == s2;
		}
	}
}
