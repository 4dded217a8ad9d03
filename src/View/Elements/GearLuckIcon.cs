/*
 * Plays the no-bad-luck animation by firing a trigger whose hash is computed once for all
 * instances.
 */
using UnityEngine;

namespace Assets.Code.View.Elements
{
    public class GearLuckIcon : MonoBehaviour
    {
        private static readonly int NO_BAD_LUCK_TRIGGER = Animator.StringToHash("noBadLuck");

        [SerializeField]
        Animator animator;

        public void Animate()
        {
            animator.SetTrigger(NO_BAD_LUCK_TRIGGER);
        }
    }
}
