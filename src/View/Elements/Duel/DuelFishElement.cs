/*
 * Shows one lure card that can be chosen for a duel, with an optional perk preview and a marker
 * for lures taking part in a championship. A card click is forwarded as clicked(this) while the
 * subscription added in Start is in place, and BlockClick removes that subscription.
 * AnimateSelected sets the animator's selected flag and listens for state entries. It raises
 * animationFinished when the closing state is entered.
 */
using System;
using Assets.Code.Controllers.Animators;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Equipement;
using Assets.Code.View.Windows;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Duel
{
    public class DuelFishElement : SetupableElement<DuelChooseFishWindow.SingleElementModel>
    {
        private static readonly int CARD_SELECTED_PARAMETER = Animator.StringToHash("cardSelected");
        private static readonly int CLOSED_ANIMATION_STATE = Animator.StringToHash("chooseFishCardElementFinish");

        public Action<DuelFishElement> clicked;
        public Action animationFinished;

        [SerializeField]
        private LureCardInjector cardInjector;
        [SerializeField]
        private Animator animator;
        [SerializeField]
        private ExtendedGearPerksPreviewElementInjector perks;
        [SerializeField]
        private GameObject inChampionshipObject;
        
        private OnStateEnterEventAnimatorBehaviour onAnimationExit;

        /// <summary>
        /// Only takes effect after Start has subscribed; if it runs earlier, Start still subscribes
        /// afterwards.
        /// </summary>
        public void BlockClick()
        {
            cardInjector.Component.onCardClickedEvent -= OnCardClicked;
        }

        public void SetupPerk(BasePerkModel perk)
        {
            perks.Component.Setup(perk);
        }

        void Start()
        {
            cardInjector.Component.onCardClickedEvent += OnCardClicked;
        }

        private void OnCardClicked(LureCardElement obj)
        {
            if(clicked != null)
            {
                clicked(this);
            }
        }

        protected override void OnModelChanged()
        {
            cardInjector.Component.Setup(model.Lure);
            // With no perk, the preview keeps whatever an earlier model or SetupPerk last set.
            if (model.Perk != null)
            {
                perks.Component.Setup(model.Perk);
            }
            inChampionshipObject.SetActive(model.InChampionship);
        }

        public void AnimateSelected()
        {
            // Each call adds another handler to the animator's behaviour, so animationFinished is
            // raised once per call made.
            onAnimationExit = animator.GetBehaviour<OnStateEnterEventAnimatorBehaviour>();
            onAnimationExit.onStateEnterEvent += OnAnimationEnter;
            animator.SetBool(CARD_SELECTED_PARAMETER,true);
        }

        private void OnAnimationEnter(int stateHash)
        {
            if(stateHash == CLOSED_ANIMATION_STATE && animationFinished != null)
            {
                animationFinished();
            }
        }
    }
}
