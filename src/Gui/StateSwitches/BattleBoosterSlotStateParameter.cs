/*
 * Serializable StateParameters specialisation over BattleBoosterSlotStateSwitch.State, paired with
 * that switch.
 */
using Assets.Code.Utils.StateSwitches;
using System;

namespace Assets.Code.Gui.StateSwitches
{
	[Serializable]
	public class BattleBoosterSlotStateParameter : StateParameters<BattleBoosterSlotStateSwitch.State>
	{
	}
}
