using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class GearModeStateSwitch : StateSwitch<GearModeStateParameter, GearModeStateSwitch.State>
	{
		public enum State
		{
			GEAR
		}

		/// <summary>
		/// GEAR is used when no state is given.
		/// </summary>
		protected override State DefaultState
		{
			get
			{
				return State.GEAR;
			}
		}

		protected override bool AreStatesEquals(State s1, State s2)
		{
			return s1 == s2;
		}
	}
}
