/*
 * Confirmation window for leaving a clan. Yes first returns to the previous state and then invokes
 * onConfirm if one is set, so the caller's action runs after this window is left.
 */
using Assets.Code.Enums;
using Assets.Code.Model.Clans;
using Assets.Code.Model.Ranking;
using Assets.Code.StateMachines.Animations;
using Assets.Code.Utils;
using Assets.Code.View;
using Assets.Code.View.Windows;
using System;
using UnityEngine;

namespace Assets.Code.StateMachines.GameStateMachine
{
	public class QuitClanWindowState : WindowState<QuitClanWindowState, QuitClanWindow, ClanModel>
	{
        /// <summary>
        /// Set by the caller; when it is null, Yes only closes the window.
        /// </summary>
        public System.Action onConfirm;

        protected override void OnResumeState()
		{
			base.OnResumeState();
			window.yesButtonClicked += OnYesButtonClicked;
		}

		protected override void OnPauseState()
		{
			base.OnPauseState();
			window.yesButtonClicked -= OnYesButtonClicked;
		}

		private void OnYesButtonClicked()
		{
			GoBackToPreviousState();
			if (onConfirm != null)
			{
				onConfirm.Invoke();
			}
		}
	}
}
