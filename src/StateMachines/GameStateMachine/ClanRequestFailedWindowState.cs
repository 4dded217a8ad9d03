using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// Its data is the clan name plus a translated failure reason from ApplyToClanResultHelper.
    /// </summary>
    public class ClanRequestFailedWindowState : WindowState<ClanRequestFailedWindowState, ClanRequestFailedWindow, string, string>
    {
    }
}
