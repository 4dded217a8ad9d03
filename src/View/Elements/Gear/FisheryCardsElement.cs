/*
 * Pairs two cards for the same fishery, with the front turned to the profile side and the back to
 * the fishery side. Both cards share one premium override.
 */
namespace Assets.Code.View.Elements.Gear {
    using Dallato;
    using Model.Player;
    using UnityEngine;

    public class FisheryCardsElement : MonoBehaviour, ISetupable<FisheryModel, bool> {
        [SerializeField] FisheryCardElement front;
        [SerializeField] FisheryCardElement back;

        public void Setup(FisheryModel model, bool forcePremium) {
            front.Setup(model);
            back.Setup(model);
            ForcePremium(forcePremium);
            front.IsProfileSide = true;
            back.IsProfileSide = false;
        }

        /// <summary>
        /// Both cards get the same flag, so the two sides show the same premium state.
        /// </summary>
        public void ForcePremium(bool forcePremium) {
            front.ForcePremium(forcePremium);
            back.ForcePremium(forcePremium);
        }
    }
}
