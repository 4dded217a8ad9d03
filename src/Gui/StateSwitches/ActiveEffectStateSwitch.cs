/*
 * Declares the three active effect states for the generic switch, defaulting to BUFF and comparing
 * states by plain enum equality.
 */
using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class ActiveEffectStateSwitch : StateSwitch<ActiveEffectStateParameter, ActiveEffectStateSwitch.State>
	{
		public enum State
		{
			BUFF,
			ROD_PROPERTY,
			PERK,
		}
		protected override State DefaultState
		{
			get
			{
				return State.BUFF;
			}
		}
		protected override bool AreStatesEquals(State s1, State s2)
		{
			return s1 == s2;
		}
	}
}
