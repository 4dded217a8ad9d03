using System;
using Assets.Code.StateMachines.CoreStateMachine;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// The game's state machine, on the game object: the game enters LoginState at the start and each state
    /// goes on from there.
    /// </summary>
    public class GameStateMachine : StateMachine
    {
        /// <summary>
        /// Leaves every state over the main screen. With addingState the main screen is not resumed, as the
        /// caller adds a state over it at once.
        /// </summary>
        public void BackToMainscreen(bool addingState = false)
        {
            PopManyStates(state => state is MainscreenWindowState, !addingState);
        }

        /// <summary>
        /// Asks a question over the current state: onResult gets true for ok, false for cancel.
        /// </summary>
        public void ShowOkCancelPopup(string title, string description, Action<bool> onResult)
        {
            AddState<OkCancelPopupState>().Setup(title, description).RegisterForResult(onResult);
        }
    }
}
