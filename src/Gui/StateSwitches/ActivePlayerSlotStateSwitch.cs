/*
 * Declares two player slot states for the generic switch, defaulting to BASIC and comparing states
 * by plain enum equality.
 */
using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class ActivePlayerSlotStateSwitch : StateSwitch<ActivePlayerSlotStateParameter, ActivePlayerSlotStateSwitch.State>
	{
		public enum State
		{
			BASIC,
			GREEN_HIGHLIGHT,
		}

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
