/*
 * Fills a slot that shows one perk. It sets the perk's icon and tint if there is an icon, shows a
 * fish-weight percentage if the perk carries that effect, and puts the effect switch into the perk
 * state.
 */
using Assets.Code.Enums;
using Assets.Code.Model;
using Assets.Code.Model.Equipement;
using Assets.Code.Gui;
using UnityEngine;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Utils;
using Assets.Code.Model.Content.Item.ExtendedGear;
using Assets.Code.Model.Content;
using Assets.Code.Model.Player;

namespace Assets.Code.View.Elements.Perk {
    public class PerkUseSlotElement : SetupableElement<BasePerkModel> {

        #region Inspector
        [SerializeField]
        private Dallato.TextContent modifierText;
        [SerializeField]
        private AssetBundleSpriteQuadContent propertyIcon;
        [SerializeField]
        private ActiveEffectStateSwitch effectStateSwitch;
        #endregion

        public override void Setup(BasePerkModel model) {
            base.Setup(model);

            // A perk without an icon hides the icon object, so no sprite from an earlier setup
            // stays visible.
            if(model.PerkModel.Icon == null) {
                propertyIcon.gameObject.SetActive(false);
            } else {
                propertyIcon.AssetBundleEntryModel = model.PerkModel.Icon;
                propertyIcon.Color = model.PerkModel.IconColor;
                propertyIcon.gameObject.SetActive(true);
            }

            ExtendedGearPerkEffectModel fishWeightEffect = model.GetEffect(ExtendedGearPerkEffectType.GPE_FISH_WEIGHT);
            // Text is shown only when the bonus has a fish-weight effect and hidden otherwise,
            // so a reused element does not keep the percent from an earlier bonus.
            if(fishWeightEffect != null) {
                // F1 keeps one decimal, so an effect value of 12.34 is passed to the percent text
                // as 12.3.
                modifierText.Text = Lockit.Values.GetPercentText(fishWeightEffect.Value.ToString("F1"));
                modifierText.gameObject.SetActive(true);
            } else {
                modifierText.gameObject.SetActive(false);
            }
            // Set on every call, whatever effects were found.
            effectStateSwitch.Switch(ActiveEffectStateSwitch.State.PERK);
        }
    }
}
