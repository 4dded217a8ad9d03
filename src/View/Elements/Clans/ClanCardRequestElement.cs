using Assets.Code.Gui;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Clans;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Clans
{
	/// <summary>
	/// A member's card request on the clan's wall: who asks, for which lure, and the cards given of those asked for.
	/// The donate button is on while the request is another's and not filled; it follows the request's updates.
	/// </summary>
	public class ClanCardRequestElement : MonoBehaviour, ISetupable<ClanCardRequestWallMessage>
	{
		public OrderedDelegate<ClanCardRequestWallMessage> donate = new OrderedDelegate<ClanCardRequestWallMessage>();
		public OrderedDelegate<string> authorClicked = new OrderedDelegate<string>();

		[SerializeField] private TextContent authorName;
		[SerializeField] private TextContent lureName;
		[SerializeField] private TextContent progress;
		[SerializeField] private ButtonInjector donateButton;
		[SerializeField] private ButtonInjector authorButton;
		[SerializeField] private GameObject reward;
		[SerializeField] private TextContent rewardAmount;

		private ClanCardRequestWallMessage request;

		public ClanCardRequestWallMessage Request
		{
			get { return request; }
		}

		private void Awake()
		{
			donateButton.clicked += () => donate.Invoke(request);
			authorButton.clicked += () => authorClicked.Invoke(request.Author.Id.ToString());
		}

		private void OnDestroy()
		{
			if (request != null)
			{
				request.update -= Refresh;
			}
		}

		public void Setup(ClanCardRequestWallMessage request)
		{
			if (this.request != null)
			{
				this.request.update -= Refresh;
			}
			this.request = request;
			request.update += Refresh;
			reward.SetActive(false);
			Refresh();
		}

		/// <summary>
		/// Shows what the player's donation to this request gave.
		/// </summary>
		public void ShowDonationReward(ClaimableRewardModel donationReward)
		{
			reward.SetActive(true);
			rewardAmount.Text = donationReward.SC.ToString();
		}

		private void Refresh()
		{
			authorName.Text = request.Author.Name;
			lureName.Text = request.Lure.NameText;
			progress.Text = request.Received + "/" + request.Requested;
			donateButton.Component.SetEnabled(!request.IsMine && !request.IsFilled);
		}
	}
}
