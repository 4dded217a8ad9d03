using UnityEngine;

namespace Assets.Code.StateMachines.Animations
{
    /// <summary>
    /// An animation a window plays when its state changes, found on the window by the name the window gives for
    /// that change (its OldStateAnimation, NewStateAnimation, PauseStateAnimation or ResumeStateAnimation).
    /// </summary>
    public abstract class BaseStateAnimation : MonoBehaviour
    {
        public string animationName;
    }
}
