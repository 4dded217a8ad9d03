using System.Linq;
using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Clans;
using Assets.Code.Model.Events.ClanEvents;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Clans
{
	/// <summary>
	/// The clan's wall: its chat lines and card requests, oldest first, the chat input, and the buttons to ask the
	/// clan for cards, to see the clan's info and chest, and the clan event going on. What the player does here is
	/// raised as events; the wall is shown again each time the clan changes.
	/// </summary>
	public class ClanWallPanel : MonoBehaviour, ISetupable<ClanModel>
	{
		public OrderedDelegate<ClanCardRequestWallMessage> donate = new OrderedDelegate<ClanCardRequestWallMessage>();
		public OrderedDelegate requestDonation = new OrderedDelegate();
		public OrderedDelegate<string> sendChat = new OrderedDelegate<string>();
		public OrderedDelegate chestInfoClicked = new OrderedDelegate();
		public OrderedDelegate clanInfoClicked = new OrderedDelegate();
		public OrderedDelegate<string> playerProfileClicked = new OrderedDelegate<string>();
		public OrderedDelegate<ClanWallMessage> liked = new OrderedDelegate<ClanWallMessage>();
		public OrderedDelegate<ClanEventModel> clanEventClicked = new OrderedDelegate<ClanEventModel>();

		[SerializeField] private VirtualElementGroup virtualGroup;
		[SerializeField] private ClanWallMessageElement messagePrefab;
		[SerializeField] private ClanCardRequestElement requestPrefab;
		[SerializeField] private KeyboardInputInjector chatInput;
		[SerializeField] private ButtonInjector sendButton;
		[SerializeField] private ButtonInjector requestLureButton;
		[SerializeField] private GameObject requestLureButtons;
		[SerializeField] private ButtonInjector requestDonationButton;
		[SerializeField] private ButtonInjector clanInfoButton;
		[SerializeField] private ButtonInjector chestInfoButton;
		[SerializeField] private ButtonInjector clanEventButton;

		private ClanModel clan;
		private ClanEventModel clanEvent;

		private void Awake()
		{
			sendButton.clicked += OnSendButtonClicked;
			requestLureButton.clicked += () => requestLureButtons.SetActive(!requestLureButtons.activeSelf);
			requestDonationButton.clicked += () =>
			{
				HideRequestLureButtons();
				requestDonation.Invoke();
			};
			clanInfoButton.clicked += clanInfoClicked;
			chestInfoButton.clicked += chestInfoClicked;
			clanEventButton.clicked += () => clanEventClicked.Invoke(clanEvent);
			HideRequestLureButtons();
		}

		private void OnDestroy()
		{
			if (clan != null)
			{
				clan.update -= ShowWall;
			}
		}

		/// <summary>
		/// The clan event shown on the wall; none (null) hides its button.
		/// </summary>
		public void SetupClanEvent(ClanEventModel clanEvent)
		{
			this.clanEvent = clanEvent;
			clanEventButton.gameObject.SetActive(clanEvent != null);
		}

		public void Setup(ClanModel clan)
		{
			if (this.clan != null)
			{
				this.clan.update -= ShowWall;
			}
			this.clan = clan;
			clan.update += ShowWall;
			ShowWall();
		}

		public void HideRequestLureButtons()
		{
			requestLureButtons.SetActive(false);
		}

		/// <summary>
		/// Shows the reward of the player's donation on the request's element, if the request is in view.
		/// </summary>
		public void ShowDonationReward(long requestId, ClaimableRewardModel reward)
		{
			ClanCardRequestElement element = virtualGroup.CreatedElements
				.Select(e => virtualGroup.GetGameObject(e).GetComponent<ClanCardRequestElement>())
				.FirstOrDefault(e => e != null && e.Request.Id == requestId);
			if (element != null)
			{
				element.ShowDonationReward(reward);
			}
		}

		private void ShowWall()
		{
			virtualGroup.Clear();
			foreach (ClanWallMessage message in clan.Wall)
			{
				var request = message as ClanCardRequestWallMessage;
				if (request != null)
				{
					virtualGroup.AddWithSetupable<ClanCardRequestElement, ClanCardRequestWallMessage>(requestPrefab, request, (m, e) =>
						e.OnCreated.Add((_g, _e, _go) =>
						{
							var element = _go.GetComponent<ClanCardRequestElement>();
							element.donate += donate;
							element.authorClicked += playerProfileClicked;
						}));
				}
				else
				{
					virtualGroup.AddWithSetupable<ClanWallMessageElement, ClanWallMessage>(messagePrefab, message, (m, e) =>
						e.OnCreated.Add((_g, _e, _go) =>
						{
							var element = _go.GetComponent<ClanWallMessageElement>();
							element.liked += liked;
							element.authorClicked += playerProfileClicked;
						}));
				}
			}
			virtualGroup.NotifyElementListChanged();
		}

		/// <summary>
		/// An empty line is not sent.
		/// </summary>
		private void OnSendButtonClicked()
		{
			string text = chatInput.Component.Text;
			if (string.IsNullOrEmpty(text))
			{
				return;
			}
			chatInput.Component.Text = "";
			sendChat.Invoke(text);
		}
	}
}
