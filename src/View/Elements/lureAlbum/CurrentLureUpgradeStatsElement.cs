/*
 * Stats element that shows one upgrade's absolute weight, probability and points.
 */
namespace Assets.Code.View.Elements.lureAlbum {
    using Model.Content.Item.Lure;

    public class CurrentLureUpgradeStatsElement : LureUpgradeStatsElement {
        LureUpgradeContentModel model;

        public void Setup(LureUpgradeContentModel model) {
            // Stored before the base Setup runs, because the base reads every value through the
            // getters below.
            this.model = model;
            Setup();
        }

        protected override float Points {
            get { return model.Points; }
        }

        protected override float Probability {
            get { return model.Probability; }
        }

        protected override float Weight {
            get { return model.Weight; }
        }

        protected override bool IsWeightValueAvailable {
            get {
                return model.IsWeightValueAvailable;
            }
        }
    }
}
