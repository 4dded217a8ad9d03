/*
 * Rod panel for the extended gear view, and each model change puts its gear-mode switch into the
 * GEAR state.
 */
namespace Assets.Code.View.Elements.Gear {
    using Gui;
    using Gui.StateSwitches;
    using Gui.TemplatedInjectors;
    using Model.Player;
    using UnityEngine;

    public class ExtendedGearRodElement : SetupableElement<ExtendedGearModel> {
        [SerializeField] GearModeStateSwitch gearModeStateSwitch;
        [SerializeField] RodThumbnail rodThumbnail;
        [SerializeField] RodThumbnailInjector rodThumbnailInjector;

        protected override void OnModelChanged() {
            base.OnModelChanged();
            gearModeStateSwitch.Switch(GearModeStateSwitch.State.GEAR);
        }

        /// <summary>
        /// Either thumbnail reference may be unassigned in the scene, and each one that is set
        /// receives the same rod.
        /// </summary>
        void SetupRodThumbnail(RodModel rodModel) {
            if (rodThumbnail != null) {
                rodThumbnail.Setup(rodModel);
            }

            if (rodThumbnailInjector != null) {
                rodThumbnailInjector.Component.Setup(rodModel);
            }
        }
    }
}
