/*
 * Base for lure stat panels. Subclasses supply weight, probability and points, and Setup turns
 * them into text for whichever text fields are assigned. Each number picks its decimal places from
 * its size. The text getters are virtual so subclasses can wrap them. Both Setup and SetEnabled
 * skip unassigned text fields.
 */
namespace Assets.Code.View.Elements.lureAlbum {
    using UnityEngine;
    using Dallato;

    public abstract class LureUpgradeStatsElement : MonoBehaviour {
        [SerializeField] TextContent weightText;
        [SerializeField] TextContent probabilityText;
        [SerializeField] TextContent pointsText;

        protected abstract float Weight { get; }
        protected abstract float Probability { get; }
        protected abstract float Points { get; }
        protected abstract bool IsWeightValueAvailable { get; }

        /// <summary>
        /// Reads the abstract values when it is called, so subclasses must have their data in place
        /// first.
        /// </summary>
        protected void Setup() {
            if (weightText != null) {
                weightText.Text = WeightText;
            }

            if (probabilityText != null) {
                probabilityText.Text = ProbabilityText;
            }

            if (pointsText != null) {
                pointsText.Text = PointsText;
            }
        }

        protected void SetEnabled(bool enabled) {
            if (weightText != null) {
                weightText.gameObject.SetActive(enabled);
            }

            if (probabilityText != null) {
                probabilityText.gameObject.SetActive(enabled);
            }

            if (pointsText != null) {
                pointsText.gameObject.SetActive(enabled);
            }
        }


        protected virtual string WeightText {
            get {
                return Utils.Lockit.Values.GetWeightText(Weight.ToString(getModifierFormat(Weight)));
            }
        }

        protected virtual string ProbabilityText {
            get {
                // The number is followed by a percent sign and is not scaled.
                return Probability.ToString(getModifierFormat(Probability)) + "%";
            }
        }

        protected virtual string PointsText {
            get {
                return Utils.Lockit.Values.GetPoinsText(Points.ToString(getModifierFormat(Points)));
            }
        }

        /// <summary>
        /// Picks decimals by size. A rounded magnitude of 10 or more gives none, so 12.4 shows 12.
        /// A magnitude that rounds to at least a tenth gives one decimal, so 3.14 shows 3.1.
        /// Anything smaller gives two, so 0.04 shows 0.04. Negative values are judged by their
        /// magnitude.
        /// </summary>
        string getModifierFormat(float value) {
            if (System.Math.Round(Mathf.Abs(value)) >= 10d) {
                return "F0";
            }

            if (System.Math.Round(Mathf.Abs(10f * value)) >= 1d) {
                return "F1";
            }

            return "F2";
        }

        protected string PointsUnit {
            get {
                // Empty when weight values are not available.
                return IsWeightValueAvailable ? Utils.Lockit.GetLockit("pts") : "";
            }
        }
    }
}
