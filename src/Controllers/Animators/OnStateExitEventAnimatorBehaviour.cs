using System;
using UnityEngine;

namespace Assets.Code.Controllers.Animators
{
    /// <summary>
    /// Put on animator states; raises onStateExitEvent with the name hash of each state that exits.
    /// </summary>
    public class OnStateExitEventAnimatorBehaviour : StateMachineBehaviour
    {
        public event Action<int> onStateExitEvent;

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (onStateExitEvent != null)
            {
                onStateExitEvent(stateInfo.shortNameHash);
            }
        }
    }
}
