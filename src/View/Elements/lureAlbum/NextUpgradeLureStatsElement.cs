/*
 * Shows how much weight, probability and points the lure's next upgrade adds, each wrapped in add
 * text. With useLast it shows what the last upgrade added instead.
 */
namespace Assets.Code.View.Elements.lureAlbum {
    using Model.Player;

    public class NextUpgradeLureStatsElement : LureUpgradeStatsElement {
        LureModel model;
        bool useLast;

        public void Setup(LureModel model, bool useLast = false) {
            this.useLast = useLast;
            // The fields are shown when the lure is below max level and upgradeable, or whenever
            // useLast is set. Otherwise they are hidden and the stored model stays as it was.
            if ((model.Level < model.MaxLevel && model.UpgradeableStatus == Enums.UpgradeableStatus.UPGRADEABLE) || useLast) {
                this.model = model;
                SetEnabled(true);
                Setup();
            } else {
                SetEnabled(false);
            }
        }

        protected override bool IsWeightValueAvailable {
            get {
                return model.IsWeightValueAvailable;
            }
        }

        protected override float Weight {
            get {
                // This is a difference between two upgrades. For example, a current weight of 1.2
                // and a next weight of 1.5 gives 0.3, shown with one decimal.
                return useLast ? model.CurrentUpgrade.Weight - model.PreviousUpgrade.Weight : model.NextUpgrade.Weight - model.CurrentUpgrade.Weight;
            }
        }

        protected override float Probability {
            get {
                return useLast ? model.CurrentUpgrade.Probability - model.PreviousUpgrade.Probability : model.NextUpgrade.Probability - model.CurrentUpgrade.Probability;
            }
        }

        protected override float Points {
            get {
                return useLast ? model.CurrentUpgrade.Points - model.PreviousUpgrade.Points : model.NextUpgrade.Points - model.CurrentUpgrade.Points;
            }
        }

        protected override string WeightText {
            get {
                // The base text is built first and then wrapped, so the base class's decimal rules
                // still apply.
                return Utils.Lockit.Values.GetAddText(base.WeightText);
            }
        }

        protected override string PointsText {
            get {
                return Utils.Lockit.Values.GetAddText(base.PointsText);
            }
        }

        protected override string ProbabilityText {
            get {
                return Utils.Lockit.Values.GetAddText(base.ProbabilityText);
            }
        }
    }
}
