/*
 * Shows a single-button window whose click is re-raised as goToSettings, but only when a handler
 * is attached.
 */
using System;
using Assets.Code.Gui;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	public class AccountLoginResufeWindow : Window
	{
		[SerializeField]
		private ButtonInjector goToSettingsButton;

		public event Action goToSettings;

		protected override void Awake()
		{
			base.Awake();
			goToSettingsButton.clicked += OnGoToSettingsButtonClicked;
		}

		private void OnGoToSettingsButtonClicked()
		{
			if (goToSettings != null)
			{
				goToSettings();
			}
		}
	}
}
