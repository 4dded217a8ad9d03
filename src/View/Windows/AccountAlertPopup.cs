/*
 * Shows a popup that compares two accounts, the one on this device and another one, each with its
 * player level and name, and lets the player pick either account. Setup stores the
 * onlySaveStateToSocial mode, fills one text field and switches the visual state.
 * SetupDevicePlayer then fills the other field by reading that stored mode, so Setup must run
 * first or the device text may land in the wrong field. In save-to-social mode the roles of the
 * two text fields are swapped. Button clicks are re-raised as this popup's own events.
 */
using System;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	public class AccountAlertPopup : Window, ISetupable<int, string, bool>
	{
		[SerializeField]
		private TextContent gameCenterPlayerLevelText;

		[SerializeField]
		private TextContent devicePlayerLevelText;

		[SerializeField]
		private ButtonInjector newAccountButton;

		[SerializeField]
		private ButtonInjector oldAccountButton;

		[SerializeField]
		private AccountAlertPopupTypeStateSwitch stateSwitch;

		/// <summary>
		/// Mode stored by Setup and read later by SetupDevicePlayer to decide which text field gets
		/// the device player's text.
		/// </summary>
		private bool onlySaveStateToSocial;

		public event Action newAccountButtonClicked;

		public event Action oldAccountButtonClicked;

		protected override void Awake()
		{
			base.Awake();
			newAccountButton.clicked += OnNewAccountButtonClicked;
			oldAccountButton.clicked += OnOldAccountButtonClicked;
		}

		/// <summary>
		/// The localized template's {LEVEL} and {NAME} placeholders are replaced. For example,
		/// level 12 and name "Sam" fill those two spots.
		/// </summary>
		public void SetupDevicePlayer(string playerName, int playerLevel)
		{
			if (onlySaveStateToSocial)
			{
				gameCenterPlayerLevelText.Text = Lockit.GetLockit("syncWindow_newAccount").Replace("{LEVEL}", playerLevel.ToString()).Replace("{NAME}", playerName);
			}
			else
			{
				devicePlayerLevelText.Text = Lockit.GetLockit("account_alert_popup_device_player_level").Replace("{LEVEL}", playerLevel.ToString()).Replace("{NAME}", playerName);
			}
		}

		public void Setup(int otherPlayerLevel, string otherPlayerName, bool onlySaveStateToSocial)
		{
			this.onlySaveStateToSocial = onlySaveStateToSocial;
			// When the flag is true, the other account's text goes into devicePlayerLevelText, the
			// reverse of the normal layout.
			if (onlySaveStateToSocial)
			{
				devicePlayerLevelText.Text = Lockit.GetLockit("syncWindow_oldAccount").Replace("{LEVEL}", otherPlayerLevel.ToString()).Replace("{NAME}", otherPlayerName);
			}
			else
			{
				gameCenterPlayerLevelText.Text = Lockit.GetLockit("account_alert_popup_gc_player_level").Replace("{LEVEL}", otherPlayerLevel.ToString()).Replace("{NAME}", otherPlayerName);
			}
			// A false flag selects the GCAccount state and a true flag selects DeviceAccount.
			stateSwitch.Switch((!onlySaveStateToSocial) ? AccountAlertPopupTypeStateSwitch.State.GCAccount : AccountAlertPopupTypeStateSwitch.State.DeviceAccount);
		}

		/// <summary>
		/// The event is raised only when a handler is attached.
		/// </summary>
		private void OnNewAccountButtonClicked()
		{
			if (this.newAccountButtonClicked != null)
			{
				this.newAccountButtonClicked();
			}
		}

		private void OnOldAccountButtonClicked()
		{
			if (this.oldAccountButtonClicked != null)
			{
				this.oldAccountButtonClicked();
			}
		}
	}
}
