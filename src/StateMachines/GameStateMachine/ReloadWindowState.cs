using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// Asks the player to reload the game (after a change that needs it, such as the language); reloading
    /// restarts the game with the window's log message as the reason.
    /// </summary>
    public class ReloadWindowState : WindowState<ReloadWindowState, ReloadWindow, ReloadWindow.Model>
    {
        protected override void OnResumeState()
        {
            base.OnResumeState();
            window.onReloadButtonClicked += OnReloadButtonClicked;
        }

        protected override void OnPauseState()
        {
            base.OnPauseState();
            window.onReloadButtonClicked -= OnReloadButtonClicked;
        }

        private void OnReloadButtonClicked()
        {
            Game.Restart(window.ReloadMessage);
        }
    }
}
