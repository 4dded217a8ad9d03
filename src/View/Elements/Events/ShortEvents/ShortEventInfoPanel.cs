using Assets.Code.Model.Events.ShortEvents;

namespace Assets.Code.View.Elements.Events.ShortEvents
{
	/// <summary>
	/// The info tab of a short event's window.
	/// </summary>
	public class ShortEventInfoPanel : EventInfoPanel<ShortEventModel, ShortEventIntervalModel, ShortEventGoalModel>
	{
	}
}
