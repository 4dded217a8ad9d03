/*
 * Turns a tap on the yes button into the yesButtonClicked event, wired once in Awake.
 */
using System;
using Assets.Code.Model.Clans;
using Assets.Code.Gui;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// Asks whether to leave the clan shown; yes tells yesButtonClicked.
	/// </summary>
	public class QuitClanWindow : Window, ISetupable<ClanModel>
	{
		public event Action yesButtonClicked;

		[SerializeField]
		private ButtonInjector yesButton;

		protected override void Awake()
		{
			base.Awake();
			yesButton.clicked += OnYesButtonClicked;
		}

		public void Setup(ClanModel clan)
		{
		}

		private void OnYesButtonClicked()
		{
			// With no subscriber the event is null, and calling it would throw.
			if (yesButtonClicked != null)
			{
				yesButtonClicked();
			}
		}
	}
}
