/*
 * Base component for window transitions. Subclasses implement DoTransition, which receives a
 * completion callback, and Type exposes the direction chosen in the inspector.
 */
using UnityEngine;

namespace Assets.Code.Gui.Transition
{
    public abstract class WindowTransition : MonoBehaviour
    {
        [SerializeField]
        private Assets.Code.StateMachines.CoreStateMachine.StateMachineTransitionType type;

        public abstract void DoTransition(Window window, System.Action onFinish);
        public Assets.Code.StateMachines.CoreStateMachine.StateMachineTransitionType Type { get => this.type; }
    }
}
