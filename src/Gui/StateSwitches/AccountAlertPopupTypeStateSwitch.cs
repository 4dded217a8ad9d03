/*
 * Declares the account alert popup states for the generic switch, with BASIC as default and plain
 * enum equality deciding whether two states match.
 */
using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	public class AccountAlertPopupTypeStateSwitch : StateSwitch<AccountAlertPopupTypeStateParameter, AccountAlertPopupTypeStateSwitch.State>
	{
		public enum State
		{
			BASIC,
			CONNECT_SOCIAL,
			LOGIN,
			GCAccount,
			DeviceAccount
		}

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
