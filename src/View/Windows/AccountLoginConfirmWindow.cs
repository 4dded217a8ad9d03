/*
 * Asks the player to confirm logging in to another account and shows that account's level and
 * name. The answer is reported through onYes or onNo, and each event is raised only when a handler
 * is attached.
 */
using System;
using Assets.Code.Gui;
using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	public class AccountLoginConfirmWindow : Window, ISetupable<int, string>
	{
		public event Action onYes;

		public event Action onNo;

		[SerializeField]
		private ButtonInjector yesButton;

		[SerializeField]
		private ButtonInjector noButton;

		[SerializeField]
		private TextContent description;

		protected override void Awake()
		{
			base.Awake();
			yesButton.clicked += OnYesButtonClicked;
			noButton.clicked += OnNoButtonClicked;
		}

		/// <summary>
		/// Replaces {LEVEL} and {NAME} in the localized description. For example, level 7 and "Sam"
		/// yield the template with both filled in.
		/// </summary>
		public void Setup(int otherPlayerLevel, string otherPlayerName)
		{
			description.Text = Lockit.GetLockit("gameCenterLoginDescription").Replace("{LEVEL}", otherPlayerLevel.ToString()).Replace("{NAME}", otherPlayerName);
		}

		private void OnYesButtonClicked()
		{
			if (onYes != null)
			{
				onYes();
			}
		}

		private void OnNoButtonClicked()
		{
			if (onNo != null)
			{
				onNo();
			}
		}
	}
}
