using System;
using UnityEngine;

namespace Assets.Code.Controllers.Animators
{
    /// <summary>
    /// Put on animator states; raises onStateEnterEvent with the name hash of each state that is entered.
    /// </summary>
    public class OnStateEnterEventAnimatorBehaviour : StateMachineBehaviour
    {
        public event Action<int> onStateEnterEvent;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (onStateEnterEvent != null)
            {
                onStateEnterEvent(stateInfo.shortNameHash);
            }
        }
    }
}
