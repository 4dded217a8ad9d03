using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class PerkFishIconStateSwitch : StateSwitch<PerkFishIconStateParameter, PerkFishIconStateSwitch.State>
	{
		public enum State
		{
			NO_PERK,
			PERK_ICON,
			FISH_IMAGE
		}

		/// <summary>
		/// NO_PERK is used when no state is given.
		/// </summary>
		protected override State DefaultState
		{
			get
			{
				return State.NO_PERK;
			}
		}

		protected override bool AreStatesEquals(State s1, State s2)
		{
			return s1 == s2;
		}
	}
}
