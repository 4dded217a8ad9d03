using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.Controllers.Animators
{
    /// <summary>
    /// Put on animator states; raises onStateEnterEvent with the name hash of each state that is entered, and runs the
    /// listener set for the state entered.
    /// </summary>
    public class OnStateEnterEventAnimatorBehaviour : StateMachineBehaviour
    {
        public event Action<int> onStateEnterEvent;

        private readonly Dictionary<int, Action> listeners = new Dictionary<int, Action>();

        /// <summary>
        /// The action runs each time the named state is entered; a later call for the same state replaces it.
        /// </summary>
        public void SetListener(string stateName, Action onEnter)
        {
            listeners[Animator.StringToHash(stateName)] = onEnter;
        }

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (onStateEnterEvent != null)
            {
                onStateEnterEvent(stateInfo.shortNameHash);
            }

            Action listener;
            if (listeners.TryGetValue(stateInfo.shortNameHash, out listener))
            {
                listener();
            }
        }
    }
}
