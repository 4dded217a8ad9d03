/*
 * Window state that shows a list of BasePerkModel in PerkListPopup. Overriding IsPopupState to
 * return true marks it as a popup.
 */
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Messages;
using Assets.Code.View.Windows;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.StateMachines.GameStateMachine
{
	public class PerkListPopupState : WindowState<PerkListPopupState, PerkListPopup, List<BasePerkModel>>
	{
		public override bool IsPopupState()
		{
			return true;
		}
	}
}
