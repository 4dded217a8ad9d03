using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class ExtendedGearPerkIconStateSwitch : StateSwitch<ExtendedGearPerkIconStateParameter, ExtendedGearPerkIconStateSwitch.State>
	{
		/// <summary>
		/// The FISH_ states follow rarity order from COMMON to MYTHICAL; SPECIAL, CHAMPIONSHIP and
		/// DUEL come after.
		/// </summary>
		public enum State
		{
			NO_PERK,
			FISH_COMMON,
			FISH_RARE,
			FISH_EPIC,
			FISH_LEGENDARY,
			FISH_MYTHICAL,
			SPECIAL,
			CHAMPIONSHIP,
			DUEL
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
