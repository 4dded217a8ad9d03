/*
 * Shows a tooltip whose model is a plain string, passing that string to the optional text content
 * on each model change.
 */
using Assets.Code.Model.ClaimableRewards;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements {
    public class RewardItemTooltipElement : TooltipElement {
        [SerializeField] private TextContent text;

        protected override void OnModelChanged() {
            if (this.HasModel<string>()) {
                text?.Setup(this.GetModel<string>());
            }
        }
    }
}
