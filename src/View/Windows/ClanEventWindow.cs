/*
 * Routes a clan event window's clicks outward: OnCreated, after the base setup, ties the goal
 * panel's ranking taps and three buttons to public delegates carrying the event model or its
 * MyClan.
 */
using Assets.Code.Gui;
using Assets.Code.Model.Clans;
using Assets.Code.Model.Events.ClanEvents;
using Assets.Code.View.Elements.Events;
using Assets.Code.View.Elements.Events.ClanEvents;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// A clan event's window: the event's header, tabs and goals; its buttons ask for a goal's ranking,
	/// the rewards for the clan's league, all the rewards, and the clan.
	/// </summary>
	public class ClanEventWindow : EventWindow<ClanEventModel, ClanEventIntervalModel, ClanEventGoalModel>
	{
		[SerializeField] private ClanEventInfoPanel infoPanel;
		[SerializeField] private ButtonInjector rewardsButton;
		[SerializeField] private ButtonInjector allRewardsButton;
		[SerializeField] private ButtonInjector clanInfoButton;

		public OrderedDelegate<ClanEventGoalModel, ClanEventGoalElement> goalRankingClicked = new OrderedDelegate<ClanEventGoalModel, ClanEventGoalElement>();
		public OrderedDelegate<ClanEventModel> rewardsClicked = new OrderedDelegate<ClanEventModel>();
		public OrderedDelegate<ClanEventModel> allRewardsClicked = new OrderedDelegate<ClanEventModel>();
		public OrderedDelegate<ClanModel> clanInfoClicked = new OrderedDelegate<ClanModel>();

		/// <summary>
		/// The base event window reaches the serialized infoPanel only through this override.
		/// </summary>
		protected override EventInfoPanel<ClanEventModel, ClanEventIntervalModel, ClanEventGoalModel> InfoPanel
		{
			get { return infoPanel; }
		}

		public override void OnCreated()
		{
			base.OnCreated();
			// Goal ranking taps on the panel reach the listeners of goalRankingClicked with the
			// goal and its element.
			infoPanel.Goals.goalRankingClicked += goalRankingClicked;
			// Each lambda reads model at click time, so it passes the event shown then.
			rewardsButton.clicked.Add(() => rewardsClicked.Invoke(model));
			allRewardsButton.clicked.Add(() => allRewardsClicked.Invoke(model));
			clanInfoButton.clicked.Add(() => clanInfoClicked.Invoke(model.MyClan));
		}
	}
}
