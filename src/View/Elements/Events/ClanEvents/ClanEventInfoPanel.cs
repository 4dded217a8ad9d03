using Assets.Code.Model.Events.ClanEvents;
using UnityEngine;

namespace Assets.Code.View.Elements.Events.ClanEvents
{
	/// <summary>
	/// The info tab of a clan event's window: the event's goals by day.
	/// </summary>
	public class ClanEventInfoPanel : EventInfoPanel<ClanEventModel, ClanEventIntervalModel, ClanEventGoalModel>
	{
		[SerializeField]
		private ClanEventInfoGoalsElement goals;

		public ClanEventInfoGoalsElement Goals
		{
			get { return goals; }
		}

		private void Awake()
		{
			goals.shortcutClicked += shortcutClicked;
		}

		protected override void OnModelChanged()
		{
			base.OnModelChanged();
			goals.Setup(model);
		}
	}
}
