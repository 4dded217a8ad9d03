using Assets.Code.Model.Events.ShortEvents;

namespace Assets.Code.View.Elements.Events.ShortEvents
{
	/// <summary>
	/// A goal of a short event.
	/// </summary>
	public class ShortEventGoalElement : EventGoalElement<ShortEventGoalModel>
	{
	}
}
