/*
 * Shows one perk slot in the gear window. OnModelUpdated maps the slot model's state onto the
 * visual switch and passes its perk to the inner perk element. SetupWithBaseModel bypasses the
 * slot model and shows a bare perk as active. IsEligible reads back the switch, so it reflects
 * whichever of these two was called last.
 */
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Player;
using Assets.Code.Utils;
using Assets.Code.View.Elements;
using UnityEngine;

namespace Assets.Code.View.Elements
{
    public class GearWindowPerkSlotElement : LockableElement<ExtendedGearPerkSlotModel>
    {
        [SerializeField]
        private ExtendedGearPerkSlotElement perkElement;
        [SerializeField]
        private PerkSlotStateSwitch perkSlotStateSwitch;
        [SerializeField]
        private ToggleStateSwitch highlightedStateSwitch;

        protected override void OnModelUpdated()
        {
            perkSlotStateSwitch.Switch(GetStateSwitchState());
            perkElement.Setup(model.PerkModel);
        }

        public void SetupWithBaseModel(BasePerkModel baseModel)
        {
            perkSlotStateSwitch.Switch(PerkSlotStateSwitch.State.ACTIVE);
            perkElement.Setup(baseModel);
        }

        public bool IsEligible()
        {
            // Eligible means the slot shows ACTIVE or EMPTY, which excludes LOCKED.
            return perkSlotStateSwitch.Current == PerkSlotStateSwitch.State.ACTIVE ||
                    perkSlotStateSwitch.Current == PerkSlotStateSwitch.State.EMPTY;
        }

        public void SetHighlight(bool isHighlighted)
        {
            // Highlighting is independent of the slot state switch.
            highlightedStateSwitch.Switch(isHighlighted);
        }

        private PerkSlotStateSwitch.State GetStateSwitchState()
        {
            switch(Model.State)
            {
                case ExtendedGearPerkSlotState.EMPTY:
                    return PerkSlotStateSwitch.State.EMPTY;
                case ExtendedGearPerkSlotState.FULL:
                    return PerkSlotStateSwitch.State.ACTIVE;
                // Level, premium and combined locks all collapse into the single LOCKED visual.
                // Unlisted states fall back to EMPTY.
                case ExtendedGearPerkSlotState.LOCKED_LEVEL:
                    return PerkSlotStateSwitch.State.LOCKED;
                case ExtendedGearPerkSlotState.LOCKED_LEVEL_AND_PREMIUM:
                    return PerkSlotStateSwitch.State.LOCKED;
                case ExtendedGearPerkSlotState.LOCKED_PREMIUM:
                    return PerkSlotStateSwitch.State.LOCKED;
                default:
                    return PerkSlotStateSwitch.State.EMPTY;
            }
        }
    }
}
