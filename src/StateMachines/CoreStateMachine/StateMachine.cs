using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.StateMachines.CoreStateMachine
{
    /// <summary>
    /// Runs states as a history: the last state added is the current one, the ones under it are paused and come
    /// back, in order, as the states over them leave.
    /// </summary>
    public class StateMachine : MonoBehaviour
    {
        private readonly List<State> history = new List<State>();

        public State CurrentState
        {
            get { return history.Count > 0 ? history[history.Count - 1] : null; }
        }

        /// <summary>
        /// Adds a new state over the current one, which is paused, and makes it the current state.
        /// </summary>
        public T AddState<T>() where T : State, new()
        {
            if (CurrentState != null && CurrentState.StateStatus == State.Status.ACTIVE)
            {
                CurrentState.Pause();
            }
            return Push<T>();
        }

        /// <summary>
        /// Adds a new state in place of the current one, which leaves the history: going back from the new state
        /// goes to the one that was under the current one.
        /// </summary>
        public T PopAndAddState<T>() where T : State, new()
        {
            return CurrentState != null ? ReplaceState<T>(CurrentState) : AddState<T>();
        }

        /// <summary>
        /// Leaves the states from the top down to the first that the predicate accepts, which becomes the current
        /// state again; with none accepted the history is left empty.
        /// </summary>
        public void PopManyStates(Predicate<State> stopAt)
        {
            PopManyStates(stopAt, true);
        }

        /// <summary>
        /// As PopManyStates; without resume the state it stops at stays paused, for a caller that adds a state
        /// over it at once.
        /// </summary>
        protected void PopManyStates(Predicate<State> stopAt, bool resume)
        {
            if (CurrentState == null || stopAt(CurrentState))
            {
                return;
            }
            while (CurrentState != null && !stopAt(CurrentState))
            {
                Remove(CurrentState);
            }
            if (CurrentState != null && resume)
            {
                CurrentState.Resume();
            }
        }

        public bool HasState<T>() where T : State
        {
            return history.Exists(state => state is T);
        }

        /// <summary>
        /// The device's back button: the current state decides what it does.
        /// </summary>
        public void OnNativeBackButtonClicked()
        {
            if (CurrentState != null)
            {
                CurrentState.OnNativeBackButtonClicked();
            }
        }

        internal T ReplaceState<T>(State state) where T : State, new()
        {
            if (state != CurrentState)
            {
                Remove(state);
                return AddState<T>();
            }
            Remove(state);
            return Push<T>();
        }

        internal void RemoveState(State state)
        {
            bool wasCurrent = state == CurrentState;
            Remove(state);
            if (wasCurrent && CurrentState != null)
            {
                CurrentState.Resume();
            }
        }

        private T Push<T>() where T : State, new()
        {
            T state = gameObject.AddComponent<T>();
            state.StateMachine = this;
            history.Add(state);
            Debug.Log("[" + GetType().Name + "] " + typeof(T).Name);
            state.Create();
            state.Resume();
            return state;
        }

        private void Remove(State state)
        {
            if (state == CurrentState)
            {
                state.Pause();
            }
            if (history.Remove(state))
            {
                state.Stop();
                Destroy(state);
            }
        }
    }
}
