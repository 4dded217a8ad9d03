using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class HintBubbleStateSwitch : StateSwitch<HintBubbleStateParameter, HintBubbleStateSwitch.State>
	{
		public enum State
		{
			BASIC,
			BOTTOM,
			LEFT_BOTTOM,
			RIGHT_BOTTOM
		}

		/// <summary>
		/// BASIC is used when no state is given.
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
