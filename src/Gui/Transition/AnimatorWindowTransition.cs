/*
 * Runs a window transition by driving an Animator and calls back when it ends. DoTransition stores
 * the callback and, if a state name is set, subscribes to exit events from the animator's
 * OnStateExitEventAnimatorBehaviour instances. It also starts a timeout coroutine when timeOut is
 * positive, then sets the configured bool parameters and triggers. The first finish signal invokes
 * the callback once and clears it. That signal can be the named state exiting, the timeout, or
 * OnOutTransitionFinished on an OUT transition.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.Gui.Transition
{
    public class AnimatorWindowTransition : WindowTransition
    {
        [SerializeField] private Animator animator;

        /// <summary>
        /// Animator state whose exit ends the transition; left empty, state exits are not listened
        /// to at all.
        /// </summary>
        [SerializeField] private string transitionState = "";

        /// <summary>
        /// Seconds before finishing regardless of animation. The default -1, or any value at or
        /// below zero, disables the timeout.
        /// </summary>
        [SerializeField] private float timeOut = -1;

        [SerializeField] private List<string> triggers = new List<string>();
        [SerializeField] private List<BoolParameter> boolParameters = new List<BoolParameter>();

        private System.Action onFinish;

        public override void DoTransition(Window window, System.Action onFinish)
        {
            this.onFinish = onFinish;

            RegisterForExitState();
            RegisterForTimeout();
            SetupAnimatorParameters();
        }

        private void RegisterForExitState()
        {
            if (string.IsNullOrEmpty(transitionState))
            {
                return;
            }

            // Every such behaviour on the animator is subscribed. Exits of any state therefore
            // arrive here and are filtered by name hash in OnAnimatorStateExit.
            var behaviours = animator.GetBehaviours<Controllers.Animators.OnStateExitEventAnimatorBehaviour>();
            foreach (var behaviour in behaviours)
            {
                behaviour.onStateExitEvent += OnAnimatorStateExit;
            }
        }

        private void RegisterForTimeout()
        {
            if (timeOut > 0)
            {
                StartCoroutine(DoTimeout());
            }
        }

        private IEnumerator DoTimeout()
        {
            yield return new WaitForSeconds(timeOut);
            NotifyFinished();
        }

        private void SetupAnimatorParameters()
        {
            // Bool parameters are applied before the triggers fire.
            var parameters = boolParameters;
            foreach (var boolParameter in parameters)
            {
                animator.SetBool(boolParameter.name, boolParameter.value);
            }

            var namesOfSetParams = triggers;
            foreach (var paramName in namesOfSetParams)
            {
                animator.SetTrigger(paramName);
            }
        }

        private void OnAnimatorStateExit(int hash)
        {
            // Compares against the hash of transitionState. Because onFinish is cleared after the
            // first call, later matching exits do nothing.
            if (hash == Animator.StringToHash(transitionState))
            {
                NotifyFinished();
            }
        }

        public void OnOutTransitionFinished()
        {
			// Only transitions whose inspector Type is OUT react to this call; IN transitions
			// ignore it.
			if (Type == Assets.Code.StateMachines.CoreStateMachine.StateMachineTransitionType.OUT)
			{
				NotifyFinished();
			}
		}

        private void OnInTransitionFinished()
        {
            if (Type == Assets.Code.StateMachines.CoreStateMachine.StateMachineTransitionType.IN)
            {
                NotifyFinished();
            }
        }

        private void NotifyFinished()
        {
            // Clearing after invoking makes finishing happen once. For example, if the state exits
            // at 0.4s and a 1s timeout fires later, only the first reaches the callback.
            onFinish?.Invoke();
            onFinish = null;
        }

        /// <summary>
        /// Serializable name/value pair so bool animator parameters can be listed in the inspector;
        /// each is applied with Animator.SetBool.
        /// </summary>
        [System.Serializable]
        public class BoolParameter
        {
            [SerializeField] public string name;
            [SerializeField] public bool value;
        }
    }
}
