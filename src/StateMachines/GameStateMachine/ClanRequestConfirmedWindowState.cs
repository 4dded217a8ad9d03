using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// Its data is the clan name that ClanDetailWindowState passes after an application is sent.
    /// </summary>
    public class ClanRequestConfirmedWindowState : WindowState<ClanRequestConfirmedWindowState, ClanRequestConfirmedWindow, string>
    {
    }
}
