/*
 * Drives a quest panel from its animator. Triggers start the done and switch animations.
 * State-enter events from an animator behaviour then act on the panel, unlocking it when the
 * Hidden state is entered and showing rewards on QuestDoneFinished.
 */
namespace Assets.Code.View.Elements.Mainscreen {
    using UnityEngine;

    public class StoryQuestAnimatorController : MonoBehaviour {
        [SerializeField] Animator animator;
        [SerializeField] MainscreenQuestPanel questPanel;

        Controllers.Animators.OnStateEnterEventAnimatorBehaviour onStateEnterBehaviour;

        /// <summary>
        /// These are compared against the hashes the behaviour sends, so the names must match the
        /// animator's state names.
        /// </summary>
        static readonly int INITIAL_STATE = Animator.StringToHash("Hidden");
        static readonly int DONE_ANIMATION_FINISHED = Animator.StringToHash("QuestDoneFinished");

        void SwitchQuest() {
            questPanel.Unlock();
        }

        void OnEnable() {
            // If the animator has no such behaviour, nothing is subscribed, and the animation
            // never unlocks the panel or shows rewards.
            if (OnStateEnterBehaviour) {
                OnStateEnterBehaviour.onStateEnterEvent += OnStateEnter;
            }
        }

        void OnDisable() {
            // Unsubscribing here stops a disabled controller from reacting, and stops it being
            // subscribed twice when it is enabled again.
            if (OnStateEnterBehaviour) {
                OnStateEnterBehaviour.onStateEnterEvent -= OnStateEnter;
            }
        }

        void OnStateEnter(int stateNameHash) {
            if (stateNameHash == INITIAL_STATE) {
                SwitchQuest();
            }

            if (stateNameHash == DONE_ANIMATION_FINISHED) {
                questPanel.ShowRewards();
            }
        }

        Controllers.Animators.OnStateEnterEventAnimatorBehaviour OnStateEnterBehaviour {
            get {
                // The behaviour is cached after the first successful lookup, but a missing one is
                // looked up again on every access.
                if (onStateEnterBehaviour == null) {
                    onStateEnterBehaviour = animator.GetBehaviour<Controllers.Animators.OnStateEnterEventAnimatorBehaviour>();
                }

                return onStateEnterBehaviour;
            }
        }

        public void ShowDoneAnimation() {
            animator.SetTrigger("questDone");
        }

        public void ShowSwitchQuestAnimation() {
            // Both triggers are set in the same frame.
            animator.SetTrigger("switchQuest");
            animator.SetTrigger("newLabel");
        }
    }
}
