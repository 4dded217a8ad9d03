/*
 * Fills a tooltip that breaks fishing points down by source. Every bar is scaled against the
 * largest contribution, and luck is split into a positive bar and a negative bar.
 */
using UnityEngine;
using Dallato;
using Assets.Code.Utils;
using Assets.Code.Model.Minigame;
using Assets.Code.Gui.StateSwitches;

namespace Assets.Code.View.Elements.Minigame {
    public class DetailsTooltip : TemplatedTooltipElement<FishingDetailsModel> {

        #region Inspector
        [SerializeField]
        private ProgressBar pointsforLevel;
        [SerializeField]
        private ProgressBar pointsForBuffs;
        [SerializeField]
        private ProgressBar pointsForPerks;
        [SerializeField]
        private ProgressBar pointsForCombo;
        [SerializeField]
        private ProgressBar pointsForLuckPositive;
        [SerializeField]
        private ProgressBar pointsForLuckNegative;
        [SerializeField]
        private ProgressBar pointsForGear;
        [SerializeField]
        private TextContent totalPointsText;
        [SerializeField]
        private TextContent luckAmountText;
        [SerializeField]
        private ToggleStateSwitch isNoBadLuck;
        #endregion

        protected override void OnModelChanged() {
            // Luck enters as its absolute value so that a large penalty also sets the scale. With
            // level 10, combo 3, gear 8 and luck -12, max is 12 and the negative luck bar is full.
            float max = Mathf.Max(new []{ Model.PointsForLevel, Model.PointsForBuffs, Model.PointsForPerks, Model.PointsForCombo, Mathf.Abs(Model.PointsForLuck), Model.PointsForGear });

            pointsforLevel.Setup(Model.PointsForLevel, max); 
            pointsForBuffs.Setup(Model.PointsForBuffs, max);
            pointsForPerks.Setup(Model.PointsForPerks, max); 
            pointsForCombo.Setup(Model.PointsForCombo, max);
            // Zero luck takes the else branch, so both luck bars get 0 and the text reads 0. The
            // bar that is not in use is zeroed in both branches, so earlier values are cleared.
            if(Model.PointsForLuck > 0) {
                pointsForLuckPositive.Setup(Model.PointsForLuck, max);
                pointsForLuckNegative.Setup(0f, max); 
                luckAmountText.Text = Lockit.Values.GetAddText(Model.PointsForLuck);
            } else {
                pointsForLuckPositive.Setup(0f, max); 
                pointsForLuckNegative.Setup(Mathf.Abs(Model.PointsForLuck), max); 
                // Negative values already carry their minus sign from ToString.
                luckAmountText.Text = Model.PointsForLuck.ToString();
            }

            pointsForGear.Setup(Model.PointsForGear, max);
            totalPointsText.Text = Model.TotalPoints.ToString();

            isNoBadLuck.Switch(Model.IsLuckActive);
        }        
    }   
}
