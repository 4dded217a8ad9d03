using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class FishCollectionTrophieStateSwitch : StateSwitch<FishCollectionTrophieStateParameter, FishCollectionTrophieStateSwitch.State>
	{
		public enum State
		{
			Hidden,
			Visible
		}

		/// <summary>
		/// Hidden is used when no state is given.
		/// </summary>
		protected override State DefaultState
		{
			get
			{
				return State.Hidden;
			}
		}

		protected override bool AreStatesEquals(State s1, State s2)
		{
			return s1 == s2;
		}
	}
}
