using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// Window state that takes one string as data and adds no logic.
    /// </summary>
    public class ClanPlayerRemovedWindowState : WindowState<ClanPlayerRemovedWindowState, ClanPlayerRemovedWindow, string>
    {
    }
}
