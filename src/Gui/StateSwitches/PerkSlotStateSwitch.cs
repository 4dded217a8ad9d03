using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class PerkSlotStateSwitch : StateSwitch<PerkSlotStateParameter, PerkSlotStateSwitch.State>
	{
		public enum State
		{
			EMPTY,
			ACTIVE,
			LOCKED
		}

		/// <summary>
		/// EMPTY is used when no state is given.
		/// </summary>
		protected override State DefaultState
		{
			get
			{
				return State.EMPTY;
			}
		}

		protected override bool AreStatesEquals(State s1, State s2)
		{
			return s1 == s2;
		}
	}
}
