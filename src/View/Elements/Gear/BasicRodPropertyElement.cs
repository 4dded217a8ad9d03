/*
 * A single rod stat that shows a formatted number, can highlight itself, opens a localized tooltip
 * when clicked, and can tween between two values.
 */
namespace Assets.Code.View.Elements.Gear {
    using System;
    using Dallato;
    using Gui;
    using Gui.StateSwitches;
    using Gui.TemplatedInjectors;
    using Model.Content.Item.Gear;
    using UnityEngine;

    public class BasicRodPropertyElement : MonoBehaviour {
        static readonly float VALUE_ANIMATION_TIME = 0.5f;

        [SerializeField] TextContent propertyValue;
        [SerializeField] Button button;
        [SerializeField] Dallato.SpriteQuadContent icon;
        [SerializeField] HintBubbleElementInjector tooltip;
        [SerializeField] ToggleStateSwitch isHighlighted;

        /// <summary>
        /// Stays NORMAL until SetValue is called, and AnimateValue reuses it for every tween step.
        /// </summary>
        Enums.RodPropertyModificatorDisplay displayType = Enums.RodPropertyModificatorDisplay.NORMAL;
        public string DescriptionId { get; set; }
        public float Value { get; private set; }

        void Awake() {
            button.clicked += ShowTooltip;
        }

        void ShowTooltip(Button b) {
            // DescriptionId is read when the click happens, so it can be changed after Awake.
            tooltip.Component.SetText(Utils.Lockit.GetLockit(DescriptionId));
            tooltip.Component.Show();
        }

        public void HighlightIfBetter(BasicRodPropertyElement otherProperty) {
            // The comparison is strictly greater, so equal values switch the highlight off.
            isHighlighted.Switch(Value > otherProperty.Value);
        }

        public void SetValue(float value, Enums.RodPropertyModificatorDisplay displayType) {
            Value = value;
            this.displayType = displayType;
            propertyValue.Text = RodPropertyContentModel.ToValueText(Value, displayType, false);
        }

        public void SetIcon(Sprite iconSprite) {
            icon.Sprite = iconSprite;
        }

        public void AnimateValue(float previousValue, float currentValue, Action onFinish) {
            // Highlights only an increase, and an unchanged or lower value clears the highlight.
            isHighlighted.Switch(previousValue < currentValue);
            TweenManager.Main.Add(
                gameObject,
                onFinish,
                new UserParameterTween(previousValue, currentValue, VALUE_ANIMATION_TIME, value => SetValue(value, displayType), null));
        }
    }
}
