using Assets.Code.Model.Content.Events;
using Assets.Code.Model.Events;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// An event's window, set up with the event; a shortcut of its info panel goes where it leads.
    /// </summary>
    public abstract class EventWindowState<TWindow, TEventModel, TIntervalModel, TGoalModel> :
        WindowState<EventWindowState<TWindow, TEventModel, TIntervalModel, TGoalModel>, TWindow, TEventModel>
        where TWindow : EventWindow<TEventModel, TIntervalModel, TGoalModel>
        where TEventModel : EventModel<TIntervalModel, TGoalModel>
        where TIntervalModel : EventIntervalModel<TGoalModel>
        where TGoalModel : EventGoalModel
    {
        protected override void CreateDispatcher()
        {
            base.CreateDispatcher();
            Dispatcher.RegisterEvent<EventShortcutContentModel>(window.shortcutClicked, Game.EventManager.OpenShortcut, 100);
        }
    }
}
