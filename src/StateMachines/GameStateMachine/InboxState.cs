using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// The player's inbox.
    /// </summary>
    public class InboxState : WindowState<InboxState, InboxWindow>
    {
    }
}
