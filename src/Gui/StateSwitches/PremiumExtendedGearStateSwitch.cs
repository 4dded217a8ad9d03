using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class PremiumExtendedGearStateSwitch : StateSwitch<PremiumExtendedGearStateParameter, PremiumExtendedGearStateSwitch.State>
	{
		public enum State
		{
			REGULAR,
			PREMIUM
		}

		/// <summary>
		/// REGULAR is used when no state is given.
		/// </summary>
		protected override State DefaultState
		{
			get
			{
				return State.REGULAR;
			}
		}

		protected override bool AreStatesEquals(State s1, State s2)
		{
			return s1 == s2;
		}
	}
}
