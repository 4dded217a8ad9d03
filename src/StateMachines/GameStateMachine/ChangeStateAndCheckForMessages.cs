namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// A state with no window that a state goes to another through: it stays under the state it goes to and, once
    /// that state is left, shows the server messages that came meanwhile, one at a time, before going back.
    /// </summary>
    public class ChangeStateAndCheckForMessages : GameState
    {
        private bool changed;

        public T DoChangeState<T>() where T : GameState, new()
        {
            changed = true;
            return ChangeState<T>();
        }

        protected override void OnResumeState()
        {
            base.OnResumeState();
            if (!changed)
            {
                return;
            }
            if (Game.MessagesManager.HasMessage())
            {
                Game.MessagesManager.ShowMessages();
            }
            else
            {
                GoBackToPreviousState();
            }
        }
    }
}
