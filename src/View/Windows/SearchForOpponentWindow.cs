/*
 * Shows a searching animation with a tip while an opponent is sought, and reports cancel and
 * completion to listeners. Setup hooks the cancel button to cancelClicked, sets the animator's
 * "search" bool and fills the tip text. StopAnimation clears that bool and turns on a tap overlay.
 * After that, animationFinished fires once, on whichever comes first: the animator leaving the
 * "searchingComplete" state or a tap on the overlay.
 */
using Assets.Code.Controllers.Animators;
using Assets.Code.Gui;
using Assets.Code.Model.Player;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows
{
    public class SearchForOpponentWindow : Window, ISetupable<string>
    {
        public class Model
        {
            public string TipTranslationId;
        }

        private static readonly int SEARCH_PARAMETER           = Animator.StringToHash("search");
        private static readonly int CLOSE_ANIMATION_STATE      = Animator.StringToHash("searchingComplete");

        public OrderedDelegate       cancelClicked                  = new OrderedDelegate();
        public OrderedDelegate       animationFinished                  = new OrderedDelegate();

        /// <summary>
        /// Set on the first send, so the animator exit and the overlay tap cannot both raise
        /// animationFinished.
        /// </summary>
        private bool animationFinishedSent;

        [SerializeField] private ButtonInjector  cancelButton;
        [SerializeField]        private Animator    animator;
        [SerializeField] private LockitTextContent  tipText;
        [SerializeField] private GameObject         clickBlende;

        protected override void Awake()
        {
            base.Awake();

            // Expects an OnStateExitEventAnimatorBehaviour on the animator; OnAnimatorStateExit
            // filters its exit events by state hash.
            animator.GetBehaviour<OnStateExitEventAnimatorBehaviour>().onStateExitEvent += OnAnimatorStateExit;
        }

        public void StopAnimation()
        {
            animator.SetBool(SEARCH_PARAMETER, false);

            // The overlay appears only once the search stops, so a tap can end the wait before the
            // closing state exits.
            clickBlende.SetActive(true);
            clickBlende.GetGestureHandlers().tap.Add(OnBlendeClicked);
        }

        #region ISetupable
        public void Setup(string model)
        {
            cancelButton.Component.clicked   += _ => cancelClicked.Invoke();
            animator.SetBool(SEARCH_PARAMETER, true);
            tipText.Text                      = model;
        }
        #endregion

        private bool OnBlendeClicked(Dallato.Input.Events.TapInfo ti)
        {
            SendAnimationFinished();
            return true;
        }

        private void SendAnimationFinished()
        {
            if (animationFinishedSent)
                return;

            animationFinishedSent = true;
            animationFinished.InvokeAndClear();
        }

        private void OnAnimatorStateExit(int stateHash)
        {
            // Exits of any other state, including the search state, are ignored.
            if (stateHash == CLOSE_ANIMATION_STATE)
                SendAnimationFinished();
        }
    }
}
