using Assets.Code.StateMachines.Animations;
using Dallato;
using UnityEngine;

namespace Assets.Code.StateMachines.CoreStateMachine
{
    /// <summary>
    /// A state of a StateMachine: a component on the machine's game object. It is created and started when it is
    /// added, resumed when it becomes the current state, paused when another state goes over it, and stopped and
    /// destroyed when it leaves the history.
    /// </summary>
    public abstract class State : MonoBehaviour
    {
        public enum Status
        {
            CREATED,
            ACTIVE,
            PAUSED,
            STOPPED
        }

        internal StateMachine StateMachine { get; set; }

        public Status StateStatus { get; private set; }

        /// <summary>
        /// Listeners attached while the state is the current one: from each resume to the next pause.
        /// </summary>
        protected EventDispatcher Dispatcher { get; private set; }

        /// <summary>
        /// Listeners attached for the state's whole life, from its creation to its destruction.
        /// </summary>
        protected EventDispatcher LifetimeDispatcher { get; private set; }

        protected virtual void OnCreateState() { }

        protected virtual void OnStartState() { }

        protected virtual void OnResumeState() { }

        protected virtual void OnPauseState() { }

        protected virtual void OnStopState() { }

        protected virtual void OnDestroyState() { }

        /// <summary>
        /// Registers the state's listeners on Dispatcher and LifetimeDispatcher; runs once, after the state is
        /// created.
        /// </summary>
        protected virtual void CreateDispatcher() { }

        /// <summary>
        /// A popup state goes over the current state without hiding it.
        /// </summary>
        public virtual bool IsPopupState()
        {
            return false;
        }

        #region State changes animations

        public virtual string GetDefaultAnimation(AnimationType animationType)
        {
            return "";
        }

        public virtual BaseStateAnimation GetAnimation(string animationName)
        {
            return null;
        }

        public virtual void BeforeAnimation(AnimationType type) { }

        public virtual void AfterAnimation(AnimationType type) { }

        public virtual bool IsForcedToBeOnTopDuringStateAnimation { get; set; }

        #endregion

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

        internal void Create()
        {
            StateStatus = Status.CREATED;
            OnCreateState();
            Dispatcher = new EventDispatcher();
            LifetimeDispatcher = new EventDispatcher();
            CreateDispatcher();
            LifetimeDispatcher.AttachToSource();
            OnStartState();
        }

        internal void Resume()
        {
            StateStatus = Status.ACTIVE;
            Dispatcher.AttachToSource();
            OnResumeState();
        }

        internal void Pause()
        {
            StateStatus = Status.PAUSED;
            Dispatcher.DetachFromSource();
            OnPauseState();
        }

        internal void Stop()
        {
            StateStatus = Status.STOPPED;
            OnStopState();
            OnDestroyState();
        }
    }
}
