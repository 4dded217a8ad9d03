/*
 * Displays one claimable reward in the rewards window and plays its claim step as part of an
 * action sequence. A new model fills the icon, amount, label and lure card. Run plays a fanfare
 * and fires the animator's claim trigger. The two private handlers at the end raise moveToNext and
 * finished.
 */
using Assets.Code.Enums;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Utils;
using Dallato;
using System;
using UnityEngine;

namespace Assets.Code.View.Elements {
    public class RewardsWindowItemSlotElement : SetupableElement<ClaimableRewardItemModel>, ActionSequence {
        [SerializeField] private AssetBundleSpriteQuadContent rewardIcon;
        [SerializeField] private RewardAmountTextContent rewardAmountText;
        [SerializeField] private LureCardInjector lureCard;
        [SerializeField] private LockitTextContent labelText;
        [SerializeField] private Animator animator;
        [SerializeField] private ElementVisibilityStateSwitch cardVisibleSwitch;

        public event Action moveToNext;
        public event Action finished;

        public void Run() {
            Sound.PlaySoundEffect(SoundName.PRICE_FANFARE_1, false);
            animator.SetTrigger("claim");
        }


        protected override void OnModelChanged() {
            rewardIcon.AssetBundleEntryModel = model.LargeIcon;
            rewardAmountText.SetAmount(model.Amount);
            labelText.Text = model.TranslationId;
            SetupCard();
        }

        private void SetupCard() {
            // The card component is forced active before either branch, so a card hidden for an
            // earlier model can still be set up.
            lureCard.Component.ForceActive();

            // A reward without a lure only hides the card and leaves its previous card content as
            // it was.
            if(model.Lure != null) {
                cardVisibleSwitch.Switch(ElementVisibilityStateSwitch.State.VISIBLE);
                lureCard.Component.Setup(model.Lure);
            } else {
                cardVisibleSwitch.Switch(ElementVisibilityStateSwitch.State.HIDDEN);
            }
        }

        /// <summary>
        /// Raises moveToNext partway through the claim, so the sequence can go on before
        /// OnClaimAnimationFinished raises finished.
        /// </summary>
        private void OnClaimAnimationPartFinished() {
            moveToNext?.Invoke();
        }
        private void OnClaimAnimationFinished() {
            finished?.Invoke();
        }
    }
}
