/*
 * Shows one rod property slot with its icon, its value text and an active-effect look, or a "show
 * more" state when no property is given. SetRemainingAmount replaces the value text with a "+N"
 * count.
 */
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Player;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Gear
{
    public class RodPropertyUseSlotElement : SetupableElement<RodPropertyModel>
    {
        [SerializeField]
        private TextContent modifierText;
        [SerializeField]
        private AssetBundleSpriteQuadContent propertyIcon;
        [SerializeField]
        private ToggleStateSwitch showMorePropertiesStateSwitch;
        [SerializeField]
        private TextContent remainingAmountText;
        [SerializeField]
        private ActiveEffectStateSwitch effectStateSwitch;
        
        public override void Setup(RodPropertyModel model)
        {
            base.Setup(model);

            // A null model only turns the show-more switch on; the icon and value text keep what
            // they showed before.
            if (model != null)
            {
                // A property without an icon hides the icon object instead of loading a sprite.
                if (model.Icon == null)
                {
                    propertyIcon.gameObject.SetActive(false);
                }
                else
                {
                    propertyIcon.AssetBundleEntryModel = model.Icon;
                    propertyIcon.gameObject.SetActive(true);
                }

                modifierText.gameObject.SetActive(true);
                modifierText.Text = model.ValueText;
                showMorePropertiesStateSwitch.Switch(false);
            }
            else
            {
                showMorePropertiesStateSwitch.Switch(true);
            }

            effectStateSwitch.Switch(ActiveEffectStateSwitch.State.ROD_PROPERTY);
        }

        /// <summary>
        /// The value text stays hidden until the next Setup with a model turns it back on; for
        /// example, 3 shows as "+3".
        /// </summary>
        public void SetRemainingAmount(int remainingAmount)
        {
            modifierText.gameObject.SetActive(false);
            remainingAmountText.Text = "+" + remainingAmount;
        }
    }
}
