using Assets.Code.Model.Events.ClanEvents;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// Window state for a clan event model, with no logic beyond the base.
    /// </summary>
    public class ClanEventAllRewardsWindowState : WindowState<ClanEventAllRewardsWindowState, ClanEventAllRewardsWindow, ClanEventModel>
    {
    }
}
