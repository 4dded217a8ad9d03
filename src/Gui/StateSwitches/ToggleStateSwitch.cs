using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class ToggleStateSwitch : StateSwitch<ToggleStateParameter, ToggleStateSwitch.State>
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

		/// <summary>
		/// true switches to ON, false to OFF.
		/// </summary>
		public void Switch(bool on)
		{
			Switch(on ? State.ON : State.OFF);
		}
	}
}
