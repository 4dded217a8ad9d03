using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class ElementVisibilityStateSwitch : StateSwitch<ElementVisibilityStateParameter, ElementVisibilityStateSwitch.State>
	{
		public enum State
		{
			BASIC,
			HIDDEN,
			VISIBLE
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

		/// <summary>
		/// Setting true switches to VISIBLE, false to HIDDEN; only VISIBLE reads as true.
		/// </summary>
		public bool Visible
		{
			get
			{
				return AreStatesEquals(Current, State.VISIBLE);
			}
			set
			{
				Switch(value ? State.VISIBLE : State.HIDDEN);
			}
		}
	}
}
