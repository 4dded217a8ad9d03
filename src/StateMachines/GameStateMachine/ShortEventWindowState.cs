using Assets.Code.Model.Events.ShortEvents;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// A short event's window.
    /// </summary>
    public class ShortEventWindowState : EventWindowState<ShortEventWindow, ShortEventModel, ShortEventIntervalModel, ShortEventGoalModel>
    {
    }
}
