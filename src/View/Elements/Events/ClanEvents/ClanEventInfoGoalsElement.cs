using Assets.Code.Model.Events.ClanEvents;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Events.ClanEvents
{
	/// <summary>
	/// The goals of a clan event by day; a goal's ranking button is told with the goal and its
	/// element.
	/// </summary>
	public class ClanEventInfoGoalsElement : EventInfoGoalsElement<ClanEventModel, ClanEventIntervalModel, ClanEventGoalModel>
	{
		[SerializeField]
		private ClanEventGoalElement elementPrefab;

		public OrderedDelegate<ClanEventGoalModel, ClanEventGoalElement> goalRankingClicked = new OrderedDelegate<ClanEventGoalModel, ClanEventGoalElement>();

		protected override EventGoalElement<ClanEventGoalModel> ElementPrefab
		{
			get { return elementPrefab; }
		}

		protected override void OnElementCreated(EventGoalElement<ClanEventGoalModel> element)
		{
			((ClanEventGoalElement)element).rankingClicked += goalRankingClicked.Invoke;
		}
	}
}
