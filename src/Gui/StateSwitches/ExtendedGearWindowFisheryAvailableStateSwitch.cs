using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	/// <summary>
	/// A state switch with two states, LOCKED and AVAILABLE; states match only when identical.
	/// </summary>
	public class ExtendedGearWindowFisheryAvailableStateSwitch : StateSwitch<ExtendedGearWindowFisheryAvailableStateParameter, ExtendedGearWindowFisheryAvailableStateSwitch.State>
	{
		public enum State
		{
			LOCKED,
			AVAILABLE
		}

		/// <summary>
		/// LOCKED is used when no state is given.
		/// </summary>
		protected override State DefaultState
		{
			get
			{
				return State.LOCKED;
			}
		}

		protected override bool AreStatesEquals(State s1, State s2)
		{
			return s1 == s2;
		}
	}
}
