using Assets.Code.Model.Events;
using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	/// <summary>
	/// Switched straight to the event's own state.
	/// </summary>
	public class ShortEventStatusStateSwitch : StateSwitch<ShortEventStatusStateParameter, EventState>
	{
		/// <summary>
		/// Approaching is used when no state is given.
		/// </summary>
		protected override EventState DefaultState
		{
			get
			{
				return EventState.Approaching;
			}
		}

		protected override bool AreStatesEquals(EventState s1, EventState s2)
		{
			return s1 == s2;
		}
	}
}
