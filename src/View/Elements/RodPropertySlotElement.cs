/*
 * Shows one rod property slot: icon, description and formatted value, plus an optional star count,
 * new badge, special mark and locked overlay, each null-checked. A null model turns the property
 * switch off, which also disables the tooltip. SetWithRawValue formats any value through the
 * model, so other views can show a different value without replacing the model. AnimateShow slides
 * the slot in from far below to the local position captured in Awake.
 */
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Player;
using Dallato;
using UnityEngine;
using Assets.Code.Gui.AssetBundleObjects;

namespace Assets.Code.View.Elements
{
    public class RodPropertySlotElement : SetupableElement<RodPropertyModel>
    {
        /// <summary>
        /// Vertical offset in local units, added to the rest position before the slide-in starts.
        /// </summary>
        static readonly float START_ANIMATION_HEIGHT_SHIFT = -1000.0f;

        [SerializeField]
        float animationTime = 0.5f;
        [SerializeField]
        AnimationCurve animationCurve = AnimationCurve.Linear(0,0,1,1);
        [SerializeField]
        ToggleStateSwitch iconStateSwitch;
        [SerializeField]
        ToggleStateSwitch isPropertyStateSwitch;
        [SerializeField]
        AssetBundleSpriteQuadContent icon;
        [SerializeField]
        TextContent description;
        [SerializeField]
        TextContent valueText;
        [SerializeField]
        Button button;
        [SerializeField]
        HintBubbleElementInjector tooltip;
        [SerializeField, Header( "Can be null")]
        TextContent starAmountText;
        [SerializeField]
        GameObject lockedPartVisibility;
        [SerializeField]
        ToggleStateSwitch isNewStateSwitch;
        [SerializeField]
        ToggleStateSwitch isSpecialStateSwitch;

        private Vector3 initPosition;

        private void Awake()
        {
            if (button != null)
            {
                button.clicked += ShowTooltip;
            }
            // Rest position for AnimateShow, captured once in Awake. Moves of the slot after that
            // point are not picked up.
            initPosition = transform.localPosition;
        }

        protected override void OnModelChanged()
        {
            base.OnModelChanged();

            if (model == null)
            {
                isPropertyStateSwitch.Switch(false);
            }
            else
            {
                isPropertyStateSwitch.Switch(true);
                description.Text = model.Translation.Text;
                icon.AssetBundleEntryModel = model.Icon;
                // The value text follows the model's raw value here. Later calls to
                // SetWithRawValue can override it until the next model change.
                SetWithRawValue(model.RawValue);

                if (isSpecialStateSwitch != null)
                {
                    isSpecialStateSwitch.Switch(model.IsSuper);
                }
            }
        }

        public void SetStarAmount(int amount)
        {
            if (starAmountText != null)
            {
                starAmountText.Text = amount.ToString();
            }
        }

        public void SetWithRawValue(float value)
        {
            valueText.Text = Model.ToValueText(value);
        }

        public void SetNewStatus(bool isNew)
        {
            if(isNewStateSwitch != null)
            {
                isNewStateSwitch.Switch(isNew);
            }
        }

        private void ShowTooltip(Button b)
        {
            // The switch is only ON after a non-null model, so a tap on an empty slot shows no
            // tooltip.
            if(isPropertyStateSwitch.Current == ToggleStateSwitch.State.ON)
            {
                tooltip.Component.SetText(model.Description);
                tooltip.Component.Show();
            }
        }

        public void HideLockedPart()
        {
            if(lockedPartVisibility != null)
            {
                lockedPartVisibility.SetActive(false);
            }
        }

        public void AnimateShow(float delay, System.Action onFinish)
        {
            // Example: a rest position of (0, 50, 0) starts the slide at (0, -950, 0).
            transform.localPosition = initPosition + new Vector3(0, START_ANIMATION_HEIGHT_SHIFT, 0);

            // Waits for delay, then tweens back to the rest position over animationTime, with
            // animationCurve shaping the progress. onFinish is passed to the tween manager as the
            // completion action.
            TweenManager.Main.Add(gameObject,
                onFinish,
                new WaitTween(delay),
                new PositionTween(TweenPositionMode.DallatoLocal, initPosition, animationTime, true, animationCurve.Evaluate)
            );
        }
    }
}
