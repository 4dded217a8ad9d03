/*
 * Shows a story quest's reward from its pack in one form, chosen by priority. A booster comes
 * first and shows its card count. Otherwise the lure cards are summed and shown with a static
 * icon. Failing both, the pack's first generic element is shown with its bundle icon.
 */
namespace Assets.Code.View.Elements.Mainscreen {
    using System.Collections.Generic;
    using System.Linq;
    using Dallato;
    using Gui.AssetBundleObjects;
    using Model.Content.Reward;
    using UnityEngine;

    public class StoryQuestRewardElement : MonoBehaviour {
        [SerializeField] GameObject cardIconGameObject;
        [SerializeField] TextContent boosterCardsAmount;
        [SerializeField] RewardAmountTextContent rewardAmount;
        [SerializeField] AssetBundleSpriteQuadContent rewardIcon;
        [SerializeField] SpriteQuadContent icon;

        internal void Setup(PackContentModel pack) {
            // A booster wins even when lure or other elements are also present, and only the first
            // booster is shown.
            if (pack.BoosterPackElementModels.Count > 0) {
                SetupWithBooster(pack.BoosterPackElementModels[0]);
                return;
            }

            if (pack.LurePackElementModels.Count > 0) {
                SetupWithCards(pack.LurePackElementModels);
                return;
            }

            SetupWithPackElement(pack.PackElementModels[0]);
        }

        void SetupWithPackElement(PackAmountElementContentModel packElement) {
            cardIconGameObject.SetActive(false);
            SetupPackElementParams(packElement);
        }

        void SetupWithCards(List<PackAmountElementContentModel> lurePackElements) {
            cardIconGameObject.SetActive(false);
            // Adds up the minimum amount of each lure element, so minimums of 2 and 3 show 5.
            rewardAmount.SetAmount(lurePackElements.Sum(lurePack => (int)lurePack.Amount.Min));
            // For lure rewards the static icon replaces the bundle icon.
            icon.gameObject.SetActive(true);
            rewardIcon.gameObject.SetActive(false);
        }

        void SetupWithBooster(PackAmountElementContentModel packElement) {
            cardIconGameObject.SetActive(true);
            // The cast requires this element's pack to be a BoosterPackElementContentModel.
            var boosterParams = ((BoosterPackElementContentModel)packElement.Pack).Booster.DefaultParams;
            // Without default params the card count reads 0.
            boosterCardsAmount.Text = boosterParams != null ? boosterParams.LureCardsAmount.ToString() : "0";
            SetupPackElementParams(packElement);
        }

        /// <summary>
        /// Shared by the booster and generic paths: it shows the bundle icon and amount and hides
        /// the static icon.
        /// </summary>
        void SetupPackElementParams(PackAmountElementContentModel packElement) {
            rewardIcon.AssetBundleEntryModel = packElement.Pack.LargeIcon;
            rewardAmount.SetAmount(packElement.Amount);
            icon.gameObject.SetActive(false);
            rewardIcon.gameObject.SetActive(true);
        }
    }
}
