/*
 * Shows a rod property with a paid redraw button and animates the result of a redraw. A button
 * click is only reported through valueDrawClicked, and the caller then runs AnimateNewValue. That
 * method counts the displayed value up from 0, compares the result with the previous value, and
 * fires the better or worse animator trigger. When the animator enters the lottery-end state,
 * OnAnimationCompleted writes the kept value into the text and the property slot, then runs the
 * caller's callback once.
 */
using System;
using Assets.Code.Controllers.Animators;
using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Player;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
    public class GearWindowPropertyLotterySlotElement : LockableElement<RodPropertyModel>
    {
        private static readonly int END_STATE = Animator.StringToHash("lottery-end");
        /// <summary>
        /// Duration of the count-up from 0 to the drawn value.
        /// </summary>
        private static readonly float VALUE_ANIMATION_TIME = 0.75f;
        private static readonly string BETTER_VALUE_DRAWN_TRIGGER = "better";
        private static readonly string WORSE_VALUE_DRAWN_TRIGGER = "worse";

        public Action<GearWindowPropertyLotterySlotElement> valueDrawClicked;

        [SerializeField]
        RodPropertySlotElementInjector property;
        [SerializeField]
        PriceButtonInjector valueDrawButton;
        [SerializeField]
        TextContent newValueText;
        [SerializeField]
        Animator propertyValueAnimator;

        OnStateEnterEventAnimatorBehaviour onStateEnterEventAnimatorBehaviour;

        /// <summary>
        /// Value to commit when the end state is reached, or null when nothing is pending.
        /// </summary>
        float? newRawValue;
        Action onAnimationEnd;


        void Awake()
        {
            valueDrawButton.Component.clicked += OnValueDrawClicked;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // Subscribing on every enable and unsubscribing on disable keeps exactly one handler
            // attached. The end-state notification is therefore only heard while the element is
            // enabled.
            onStateEnterEventAnimatorBehaviour = propertyValueAnimator.GetBehaviour<OnStateEnterEventAnimatorBehaviour>();
            onStateEnterEventAnimatorBehaviour.onStateEnterEvent += OnAnimationCompleted;
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            if(onStateEnterEventAnimatorBehaviour != null)
            {
                onStateEnterEventAnimatorBehaviour.onStateEnterEvent -= OnAnimationCompleted;
                onStateEnterEventAnimatorBehaviour = null;
            }
        }

        protected override void OnModelUpdated()
        {
            base.OnModelUpdated();
            property.Component.Setup(model);
            SetNewValueText(model.RawValue);

            
            valueDrawButton.Setup(model.RedrawPrice.DefaultPrice);
        }

        public void OnAnimationCompleted(int stateNameHash)
        {
            if (stateNameHash == END_STATE)
            {
                // Both pending items are cleared after use, so a later pass through the end state
                // neither reapplies the value nor calls the callback again.
                if(newRawValue != null)
                {
                    SetNewValueText(newRawValue.Value);
                    property.Component.SetWithRawValue(newRawValue.Value);
                    newRawValue = null;
                }

                if(onAnimationEnd != null)
                {
                    onAnimationEnd();
                    onAnimationEnd = null;
                }
            }
        }

        public void AnimateNewValue(float prevValue, float newValue, Action onAnimationEnd)
        {
            this.onAnimationEnd = onAnimationEnd;
            // The text starts at 0 because the tween counts up from 0, not from prevValue.
            SetNewValueText(0);

            TweenManager.Main.Add(gameObject, () => { Finalize(prevValue, newValue); }, new UserParameterTween(0, newValue, VALUE_ANIMATION_TIME, UpdateValue));
        }

        private void UpdateValue(float value)
        {
            // Truncates to a multiple of Precision. For example, Precision 0.5 and value 3.7 give
            // (int)7.4 = 7, which becomes 3.5.
            value = (int)(value / Model.Precision) * Model.Precision;
            SetNewValueText(value);
        }

        private void Finalize(float prevRawValue, float newRawValue)
        {
            SetNewValueText(newRawValue);
            // Only a strictly higher draw is kept. A tie or a lower draw stores the previous
            // value, so the end state reverts the display to it.
            if(newRawValue > prevRawValue)
            {
                this.newRawValue = newRawValue;
                propertyValueAnimator.SetTrigger(BETTER_VALUE_DRAWN_TRIGGER);
            }else
            {
                this.newRawValue = prevRawValue;
                propertyValueAnimator.SetTrigger(WORSE_VALUE_DRAWN_TRIGGER);
            }
        }

        private void SetNewValueText(float newRawValue)
        {
            newValueText.Text = Model.ToValueText(newRawValue);
        }

        private void OnValueDrawClicked(Button b)
        {
            if (valueDrawClicked != null)
            {
                valueDrawClicked(this);
            }
        }

        public void SetButtonStatus(bool isEnabled)
        {
            valueDrawButton.Component.SetEnabled(isEnabled);
        }


    }
}
