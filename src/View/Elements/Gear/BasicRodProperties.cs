/*
 * Shows a rod level's four basic stats through four property elements, each told how to format its
 * number. OnModelChanged fills them all at once. SetupWithAnimation instead tweens them one after
 * another from a previous level to the current one. HighlightBetterProperties marks each stat that
 * beats the matching stat of another BasicRodProperties.
 */
namespace Assets.Code.View.Elements.Gear {
    using System;
    using Gui;
    using Gui.TemplatedInjectors;
    using Model.Content.Item.Gear;

    public class BasicRodProperties : SetupableElement<RodLevelContentModel> {
        [UnityEngine.SerializeField] BasicRodPropertyElementInjector dps;
        [UnityEngine.SerializeField] BasicRodPropertyElementInjector criticalStrikeChance;
        [UnityEngine.SerializeField] BasicRodPropertyElementInjector lineStrength;
        [UnityEngine.SerializeField] BasicRodPropertyElementInjector strikeDamage;

        protected override void OnModelChanged() {
            base.OnModelChanged();

            // The display type passed here is stored by each element and reused by later
            // animations, so an animation run before any model change formats all four as NORMAL.
            dps.Component.SetValue(Model.DPS, Enums.RodPropertyModificatorDisplay.NORMAL);
            criticalStrikeChance.Component.SetValue(Model.CriticalStrikeChance, Enums.RodPropertyModificatorDisplay.PERCENT);
            lineStrength.Component.SetValue(Model.LineStrength, Enums.RodPropertyModificatorDisplay.TIME);
            strikeDamage.Component.SetValue(Model.StrikeDamage, Enums.RodPropertyModificatorDisplay.NORMAL);
        }

        public void HighlightBetterProperties(BasicRodProperties otherProperties) {
            // Compares each pair by its stored Value, and a tie is not highlighted.
            dps.Component.HighlightIfBetter(otherProperties.dps.Component);
            criticalStrikeChance.Component.HighlightIfBetter(otherProperties.criticalStrikeChance.Component);
            lineStrength.Component.HighlightIfBetter(otherProperties.lineStrength.Component);
            strikeDamage.Component.HighlightIfBetter(otherProperties.strikeDamage.Component);
        }

        public void SetupWithAnimation(RodLevelContentModel previous, RodLevelContentModel current, Action onFinish) {
            // Each completion callback starts the next stat, so the order is DPS, critical chance,
            // line strength, then strike damage. onFinish runs only after the last tween
            // completes. Each element sets its highlight when its own tween starts.
            dps.Component.AnimateValue(
                previous.DPS,
                current.DPS,
                () => criticalStrikeChance.Component.AnimateValue(
                    previous.CriticalStrikeChance,
                    current.CriticalStrikeChance,
                    () => lineStrength.Component.AnimateValue(
                        previous.LineStrength,
                        current.LineStrength,
                        () => strikeDamage.Component.AnimateValue(
                            previous.StrikeDamage,
                            current.StrikeDamage,
                            onFinish))));
        }
    }
}
