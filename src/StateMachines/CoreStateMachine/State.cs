using UnityEngine;

namespace Assets.Code.StateMachines.CoreStateMachine
{
    /// <summary>
    /// A state of a StateMachine: a component on the machine's game object. It is resumed when it becomes the
    /// current state, paused when another state goes over it, and stopped when it leaves the history.
    /// </summary>
    public abstract class State : MonoBehaviour
    {
        internal StateMachine StateMachine { get; set; }

        protected virtual void OnResumeState() { }

        protected virtual void OnPauseState() { }

        protected virtual void OnStopState() { }

        /// <summary>
        /// Whether the device's back button takes the game back from this state to the previous one.
        /// </summary>
        protected virtual bool CloseOnNativeBackButtonClicked
        {
            get { return false; }
        }

        public virtual void OnNativeBackButtonClicked()
        {
            if (CloseOnNativeBackButtonClicked)
            {
                GoBackToPreviousState();
            }
        }

        /// <summary>
        /// Goes on to a new state over this one; going back from it comes back here.
        /// </summary>
        protected S ChangeState<S>() where S : State, new()
        {
            return StateMachine.AddState<S>();
        }

        /// <summary>
        /// Goes on to a new state in place of this one, which leaves the history: going back from the new state
        /// skips it.
        /// </summary>
        protected S ChangeStateAndRemoveMeFromHistory<S>() where S : State, new()
        {
            return StateMachine.ReplaceState<S>(this);
        }

        /// <summary>
        /// Leaves this state; the one before it in the history becomes the current state again.
        /// </summary>
        protected virtual void GoBackToPreviousState()
        {
            StateMachine.RemoveState(this);
        }

        internal void Resume()
        {
            OnResumeState();
        }

        internal void Pause()
        {
            OnPauseState();
        }

        internal void Stop()
        {
            OnStopState();
        }
    }
}
