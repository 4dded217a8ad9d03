using System;
using Assets.Code.Model.Messages;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// Asks the player for a new name within the content's length limits. The server takes the name; once the
    /// profile has it, nameChanged tells and the state leaves.
    /// </summary>
    public class SetPlayerNameState : WindowState<SetPlayerNameState, SetPlayerNameWindow, ChangeNameMessage>
    {
        public event Action nameChanged;

        protected override void OnResumeState()
        {
            base.OnResumeState();
            window.setPlayerName += OnSetPlayerName;
        }

        protected override void OnPauseState()
        {
            base.OnPauseState();
            window.setPlayerName -= OnSetPlayerName;
        }

        private void OnSetPlayerName(string name)
        {
            Game.PlayerManager.SetPlayerName(name, () =>
            {
                nameChanged?.Invoke();
                GoBackToPreviousState();
            });
        }
    }
}
