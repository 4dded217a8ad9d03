using Assets.Code.Model.Player;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// One lure card in detail, opened from a window whose state is told when the lure is fused
    /// (WindowState.OnFusionFinished).
    /// </summary>
    public class CardDetailWindowState : WindowState<CardDetailWindowState, CardDetailWindow, LureModel>
    {
        public WindowState CallingState { get; private set; }

        public void SetupCallingState(WindowState state)
        {
            CallingState = state;
        }
    }
}
