/*
 * Declares achievement slot states for the generic switch; BASIC is the default, and two states
 * count as equal only when they are identical enum values.
 */
using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class AchievementSlotElementStateSwitch : StateSwitch<AchievementSlotElementStateParameter, AchievementSlotElementStateSwitch.State>
	{
		public enum State
		{
			BASIC,
			DONE,
			CLAIM,
			IN_PROGRESS,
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
