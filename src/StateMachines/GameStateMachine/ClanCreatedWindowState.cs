using Assets.Code.Model.Clans;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// Window state for a clan model, with no logic beyond the base.
    /// </summary>
    public class ClanCreatedWindowState : WindowState<ClanCreatedWindowState, ClanCreatedWindow, ClanModel>
    {
    }
}
