using Assets.Code.Model.Player;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// One lure card in detail. The window fuses nothing, so the state that opened it is not kept.
    /// </summary>
    public class CardDetailWindowState : WindowState<CardDetailWindowState, CardDetailWindow, LureModel>
    {
        public void SetupCallingState(WindowState state)
        {
        }
    }
}
