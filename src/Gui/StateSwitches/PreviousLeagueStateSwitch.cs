using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class PreviousLeagueStateSwitch : StateSwitch<PreviousLeagueStateParameter, PreviousLeagueStateSwitch.State>
	{
		/// <summary>
		/// States match only when identical, so PREVIOUS_LEAGUE and CURRENT_LEAGUE always stay
		/// distinct.
		/// </summary>
		public enum State
		{
			NO_PREVIOUS_LEAGUE,
			PREVIOUS_LEAGUE,
			CURRENT_LEAGUE
		}

		/// <summary>
		/// NO_PREVIOUS_LEAGUE is used when no state is given.
		/// </summary>
		protected override State DefaultState
		{
			get
			{
				return State.NO_PREVIOUS_LEAGUE;
			}
		}

		protected override bool AreStatesEquals(State s1, State s2)
		{
			return s1 == s2;
		}
	}
}
