using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class RewardsWindowScaleRewardsStateSwitch : StateSwitch<RewardsWindowScaleRewardsStateParameter, RewardsWindowScaleRewardsStateSwitch.State>
	{
		public enum State
		{
			BIG,
			SMALL
		}

		/// <summary>
		/// BIG is used when no state is given.
		/// </summary>
		protected override State DefaultState
		{
			get
			{
				return State.BIG;
			}
		}

		protected override bool AreStatesEquals(State s1, State s2)
		{
			return s1 == s2;
		}
	}
}
