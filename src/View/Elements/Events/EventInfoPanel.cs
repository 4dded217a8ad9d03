using Assets.Code.Model.Content.Events;
using Assets.Code.Model.Events;
using Dallato;

namespace Assets.Code.View.Elements.Events
{
	/// <summary>
	/// The info tab of an event's window, shown from the event; a tap on one of its shortcuts asks for the place it
	/// leads to.
	/// </summary>
	public abstract class EventInfoPanel<TEventModel, TIntervalModel, TGoalModel> : SetupableElement<TEventModel>
		where TEventModel : EventModel<TIntervalModel, TGoalModel>
		where TIntervalModel : EventIntervalModel<TGoalModel>
		where TGoalModel : EventGoalModel
	{
		public OrderedDelegate<EventShortcutContentModel> shortcutClicked = new OrderedDelegate<EventShortcutContentModel>();
	}
}
