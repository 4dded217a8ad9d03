using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class ContestWinLoseWindowBoosterFullStateSwitch : StateSwitch<ContestWinLoseWindowBoosterFullStateParameter, ContestWinLoseWindowBoosterFullStateSwitch.State>
	{
		public enum State
		{
			NOTHING,
			HAVING,
			NOT_HAVING
		}

		/// <summary>
		/// NOTHING is used when no state is given.
		/// </summary>
		protected override State DefaultState
		{
			get
			{
				return State.NOTHING;
			}
		}

		/// <summary>
		/// States match only when identical; no two different members count as equal here.
		/// </summary>
		protected override bool AreStatesEquals(State s1, State s2)
		{
			return s1 == s2;
		}
	}
}
