using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class BossSlotStateSwitch : StateSwitch<BossSlotStateParameter, BossSlotStateSwitch.State>
	{
		public enum State
		{
			BOSS_LOCKED,
			BOSS_ACHIEVED
		}

		/// <summary>
		/// BOSS_LOCKED is used when no state is given.
		/// </summary>
		protected override State DefaultState
		{
			get
			{
				return State.BOSS_LOCKED;
			}
		}

		protected override bool AreStatesEquals(State s1, State s2)
		{
			return s1 == s2;
		}
	}
}
