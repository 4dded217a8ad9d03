using System;
using Assets.Code.Gui;
using Assets.Code.Model.Player;
using Assets.Code.View.TabbedPanels;
using Assets.Code.View.Windows;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Profile
{
	/// <summary>
	/// The profile tab: the player's name, level and country, the best fish part when the fish was
	/// caught, and the clan invitation as the server allows it.
	/// </summary>
	public class ProfilePanel : SimpleTabbedWindowPanel<PlayerProfileModel>
	{
		public event Action<PlayerProfileModel> invite;

		[SerializeField] private TextContent playerName;
		[SerializeField] private TextContent level;
		[SerializeField] private TextContent country;
		[SerializeField] private GameObject bestFish;
		[SerializeField] private ButtonInjector inviteButton;
		[SerializeField] private GameObject invitationSent;

		private PlayerProfileModel model;

		private void Awake()
		{
			inviteButton.clicked += OnInviteClicked;
		}

		protected override void SetupPanel(PlayerProfileModel model)
		{
			this.model = model;
			playerName.Text = model.Name;
			level.Text = model.Level.ToString();
			country.Text = model.Country;
		}

		public void SetFishWasCaught(bool caught)
		{
			bestFish.SetActive(caught);
		}

		/// <summary>
		/// The invite button shows only while an invitation is possible; once sent, a mark takes its place.
		/// </summary>
		public void SetupInvitationToClanElement(InvitationToClanPossibility possibility)
		{
			inviteButton.gameObject.SetActive(possibility == InvitationToClanPossibility.OK);
			invitationSent.SetActive(possibility == InvitationToClanPossibility.ALREADY_SENT);
		}

		private void OnInviteClicked()
		{
			if (invite != null)
			{
				invite(model);
			}
		}
	}
}
