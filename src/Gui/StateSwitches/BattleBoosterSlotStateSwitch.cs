/*
 * Declares five booster slot states for the generic switch; BASIC is the default, and states match
 * only when they are the same enum value.
 */
using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class BattleBoosterSlotStateSwitch : StateSwitch<BattleBoosterSlotStateParameter, BattleBoosterSlotStateSwitch.State>
	{
		public enum State
		{
			BASIC,
			WAITING_FOR_BOOSTER,
			BOOSTER_ARRIVED,
			OPEN_NOW,
			WAITING_FOR_ANIMATION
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
