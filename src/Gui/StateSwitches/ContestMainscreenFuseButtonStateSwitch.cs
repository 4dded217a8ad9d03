using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class ContestMainscreenFuseButtonStateSwitch : StateSwitch<ContestMainscreenFuseButtonStateParameter, ContestMainscreenFuseButtonStateSwitch.State>
	{
		public enum State
		{
			OFF,
			ON
		}

		/// <summary>
		/// OFF is used when no state is given.
		/// </summary>
		protected override State DefaultState
		{
			get
			{
				return State.OFF;
			}
		}

		protected override bool AreStatesEquals(State s1, State s2)
		{
			return s1 == s2;
		}
	}
}
