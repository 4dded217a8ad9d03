/*
 * Shows an enlarged preview of a shop item slot. Setup tweens the slot's preview root towards an
 * anchor widget and scales it up, fades a background in, and swaps the price display for the
 * payment display; Close plays the reverse. Each phase counts its tweens on a semaphore and hands
 * it a completion handler. Input is blocked through Root while each animation runs. Position,
 * scale and payment position are captured at show time and restored on hide. OnNextHidden queues
 * work for when the preview is fully hidden, and a background tap or the slot's hidePreview event
 * closes it.
 */
using Assets.Code.Utils;
using Dallato;
using System;
using UnityEngine;

namespace Assets.Code.View.Elements {
    public class ShopElementPreview : MonoBehaviour {
        [SerializeField] private Vector2 anchorPivot = new Vector2(0.5f, 0.5f);
        [SerializeField] private Vector2 elementPivot = new Vector2(0.5f, 0.5f);
        [SerializeField] private Widget anchor;
        [SerializeField] private Widget background;
        [SerializeField] private AnimationCurve showDynamic;
        [SerializeField] private AnimationCurve hideDynamic;
        [SerializeField] private float showTime = 0.3f;
        [SerializeField] private float hideTime = 0.3f;
        [SerializeField] private float scaleFactor = 1.7f;


        /// <summary>
        /// True from the start of Setup until the end of OnHidden, covering both animations.
        /// </summary>
        private bool isShown = false;
        /// <summary>
        /// Guards Close so that repeated requests start only one hide animation.
        /// </summary>
        private bool isDuringHide = false;
        /// <summary>
        /// Background colour as authored; its alpha is the target of the show fade.
        /// </summary>
        private Color initColor;
        private Vector3 initScale;
        private Vector3 initPosition;
        private Vector3 initPaymentsPosition;
        private IShopItemSlot slot;
        /// <summary>
        /// Callbacks collected by OnNextHidden, run once and cleared at the end of the next hide.
        /// </summary>
        private Action hidden;

        public bool IsShown {
            get {
                return isShown;
            }
        }

        private void Awake() {
            initColor = background.Color;
            // Starts transparent and inactive so the first show fades it in from nothing.
            background.Color = initColor.GetWithAlpha(0f);
            background.gameObject.SetActive(false);
            Util.GetGestureHandlers(background.gameObject).tap.Add(OnBackgroundTaped);
        }

        public void Setup(IShopItemSlot slot) {
            this.slot = slot;
            slot.BeforePreviewShown();

            // Each tween is counted on the semaphore before it is added and uncounted when it
            // completes; OnShown is registered on its release.
            var semaphore = new Semaphore();

            isShown = true;

            slot.PaymentRoot.gameObject.SetActive(true);
            background.gameObject.SetActive(true);

            // Stays blocked until OnShown unlocks it.
            Root.GetInstance().BlockInput();


            // Captured before any tween moves the root; Close and OnHidden return to these values.
            initPosition = slot.PreviewRoot.transform.position;
            initScale = slot.PreviewRoot.transform.localScale;
            initPaymentsPosition = slot.PaymentRoot.GetLocalPosition();

            semaphore.Increament();
            TweenManager.Main.Add(
                slot.PreviewRoot,
                semaphore.Decreament,
                new PositionTween(TweenPositionMode.DallatoGlobal, GetTargetPosition(slot), showTime, true, showDynamic.Evaluate)
            );

            semaphore.Increament();
            TweenManager.Main.Add(
                slot.PreviewRoot,
                semaphore.Decreament,
                new ScaleTween(TweenScaleMode.Local, scaleFactor * initScale, showTime, true, showDynamic.Evaluate)
            );

            semaphore.Increament();
            TweenManager.Main.Add(
                background,
                semaphore.Decreament,
                new AlphaTween(TweenColorMode.DallatoWidget, initColor.a, showTime, true, showDynamic.Evaluate)
            );

            // The price and payment fades use hideTime and hideDynamic in the show phase as well.
            semaphore.Increament();
            TweenManager.Main.Add(
                slot.PriceRoot,
                semaphore.Decreament,
                new AlphaTween(TweenColorMode.DallatoWidget, 0, hideTime, true, hideDynamic.Evaluate)
            );

            semaphore.Increament();
            // Made transparent first so its fade to 1 starts from zero.
            slot.PaymentRoot.Color = Color.white.GetWithAlpha(0);

            TweenManager.Main.Add(
                slot.PaymentRoot,
                semaphore.Decreament,
                new AlphaTween(TweenColorMode.DallatoWidget, 1, hideTime, true, hideDynamic.Evaluate)
            );

            semaphore.OnRelease(true, OnShown);

            // Removing before adding keeps a single Close subscription when Setup runs again for
            // the same slot.
            slot.hidePreview -= Close;
            slot.hidePreview += Close;

        }

        public void OnNextHidden(Action hidden) {
            OnNextHidden(false, hidden);
        }

        /// <summary>
        /// With no preview showing, the callback runs at once. Otherwise it waits for OnHidden, and
        /// forceClose starts the hide now.
        /// </summary>
        public void OnNextHidden(bool forceClose, Action hidden) {
            if (isShown) {
                this.hidden += hidden;
                if (forceClose) {
                    Close();
                }
            } else {
                hidden();
            }
        }

        public void Close() {
            // Only a hide already in progress makes Close return; a call during the show animation
            // starts the hide tweens alongside it.
            if (!isDuringHide) {

                isDuringHide = true;
                Root.GetInstance().BlockInput();
                // The price root is reactivated only for buyable items, ahead of its fade back to
                // 1.
                slot.PriceRoot.gameObject.SetActive(slot.Model.IsBuyable);

                slot.BeforePreviewHide();


                // Unsubscribed here so the slot cannot trigger Close again during the hide.
                slot.hidePreview -= Close;

                var semaphore = new Semaphore();

                semaphore.Increament();
                TweenManager.Main.Add(
                    slot.PreviewRoot,
                    semaphore.Decreament,
                    new PositionTween(TweenPositionMode.DallatoGlobal, initPosition, hideTime, true, hideDynamic.Evaluate)
                );

                semaphore.Increament();
                TweenManager.Main.Add(
                    slot.PreviewRoot,
                    semaphore.Decreament,
                    new ScaleTween(TweenScaleMode.Local, initScale, hideTime, true, hideDynamic.Evaluate)
                );

                semaphore.Increament();
                TweenManager.Main.Add(
                    background,
                    semaphore.Decreament,
                    new AlphaTween(TweenColorMode.DallatoWidget, 0, hideTime, true, hideDynamic.Evaluate)
                );

                semaphore.Increament();
                TweenManager.Main.Add(
                    slot.PriceRoot,
                    semaphore.Decreament,
                    new AlphaTween(TweenColorMode.DallatoWidget, 1, hideTime, true, hideDynamic.Evaluate)
                );

                semaphore.Increament();
                TweenManager.Main.Add(
                    slot.PaymentRoot,
                    semaphore.Decreament,
                    new AlphaTween(TweenColorMode.DallatoWidget, 0, hideTime, true, hideDynamic.Evaluate)
                );

                semaphore.OnRelease(OnHidden);
            }

        }

        /// <summary>
        /// Offsets the preview root by the difference between the anchor's pivot point and the
        /// item's pivot point, each taken from the preview root's volume bounds under the
        /// respective transform, and keeps the anchor's depth. Example: item point (2,1), anchor
        /// point (0,0) and root at (3,1,5) give (1,0) with the anchor's z.
        /// </summary>
        private Vector3 GetTargetPosition(IShopItemSlot slot) {
            var itemElementPosition = Util.GetPosition(slot.PreviewRoot.volume.GetWorldBounds(slot.PreviewRoot.transform), elementPivot);
            var anchorPositionInElementsSpace = (Vector3)(Util.GetPosition(slot.PreviewRoot.volume.GetWorldBounds(anchor.transform), anchorPivot) - itemElementPosition);
            var targetPosition = slot.PreviewRoot.transform.position + anchorPositionInElementsSpace;
            targetPosition.z = anchor.transform.position.z;
            return targetPosition;
        }

        private void OnShown() {
            Root.GetInstance().UnlockInput();
            slot.AfterPreviewShown();
            // Deactivated only after its fade to 0, so the price stays off while the preview is
            // shown.
            slot.PriceRoot.gameObject.SetActive(false);
        }

        private bool OnBackgroundTaped(Dallato.Input.Events.TapInfo to) {
            Close();
            return true;
        }

        private void OnHidden() {
            isDuringHide = false;
            background.gameObject.SetActive(false);
            Root.GetInstance().UnlockInput();

            // Puts the payment root back at the local position captured in Setup before
            // deactivating it.
            slot.PaymentRoot.SetLocalPosition(initPaymentsPosition);
            slot.PaymentRoot.gameObject.SetActive(false);

            slot.AfterPreviewHide();

            // Cleared before the callbacks run, so an OnNextHidden call made inside one of them
            // runs immediately.
            isShown = false;
            if (hidden != null) {
                hidden();
                hidden = null;
            }
        }

        public IShopItemSlot Slot {
            get {
                return slot;
            }
        }

    }
}
