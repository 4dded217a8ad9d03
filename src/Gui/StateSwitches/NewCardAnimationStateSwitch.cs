using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class NewCardAnimationStateSwitch : StateSwitch<NewCardAnimationStateParameter, NewCardAnimationStateSwitch.State>
	{
		public enum State
		{
			BASIC,
			NEW_CARD
		}

		/// <summary>
		/// BASIC, the card that is not new, is used when no state is given.
		/// </summary>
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
