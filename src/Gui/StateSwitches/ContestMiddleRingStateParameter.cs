using System;

using Assets.Code.Utils.StateSwitches;

namespace Assets.Code.Gui.StateSwitches
{
	/// <summary>
	/// Serializable so that the parameters per state can be edited in the inspector.
	/// </summary>
	[Serializable]
	public class ContestMiddleRingStateParameter : StateParameters<ContestMiddleRingStateSwitch.State>
	{
	}
}
