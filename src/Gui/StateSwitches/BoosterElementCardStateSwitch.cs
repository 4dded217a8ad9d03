using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class BoosterElementCardStateSwitch : StateSwitch<BoosterElementCardStateParameter, BoosterElementCardStateSwitch.State>
	{
		public enum State
		{
			ROD_CARD,
			LURE_CARD,
			REWARD
		}

		/// <summary>
		/// ROD_CARD is used when no state is given.
		/// </summary>
		protected override State DefaultState
		{
			get
			{
				return State.ROD_CARD;
			}
		}

		protected override bool AreStatesEquals(State s1, State s2)
		{
			return s1 == s2;
		}
	}
}
