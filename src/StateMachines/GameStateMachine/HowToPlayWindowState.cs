using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// How to play.
    /// </summary>
    public class HowToPlayWindowState : WindowState<HowToPlayWindowState, HowToPlayWindow>
    {
    }
}
