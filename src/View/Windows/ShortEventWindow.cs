namespace Assets.Code.View.Windows
{
	using UnityEngine;
	using Code.Model.Events.ShortEvents;
	using Code.View.Elements.Events;
	using Code.View.Elements.Events.ShortEvents;

	/// <summary>
	/// A short event's window: the event's header, tabs and info panel.
	/// </summary>
	public class ShortEventWindow : EventWindow<ShortEventModel, ShortEventIntervalModel, ShortEventGoalModel>
	{
		[SerializeField] private ShortEventInfoPanel infoPanel;

		protected override EventInfoPanel<ShortEventModel, ShortEventIntervalModel, ShortEventGoalModel> InfoPanel
		{
			get { return infoPanel; }
		}
	}
}
