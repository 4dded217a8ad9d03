using Assets.Code.Model.Content.Item.ExtendedGear;
using Assets.Code.Model.Equipement;

namespace Assets.Code.Model.Player
{
    /// <summary>
    /// A perk slot of the player's gear: open once the gear's upgrade reaches the slot's (and, for a premium slot,
    /// when the gear is premium), full once a perk is in it.
    /// </summary>
    public class ExtendedGearPerkSlotModel : BaseUpdatableModel
    {
        public ExtendedGearPerkSlotModel(ExtendedGearPerkSlotContentModel content, BasePerkModel perk, int currentUpgradeIndex, bool isPremium)
        {
            ContentItem = content;
            PerkModel = perk;
            bool levelLocked = currentUpgradeIndex < content.SlotIndex;
            bool premiumLocked = content.Premium && !isPremium;
            if (levelLocked && premiumLocked)
            {
                State = ExtendedGearPerkSlotState.LOCKED_LEVEL_AND_PREMIUM;
            }
            else if (levelLocked)
            {
                State = ExtendedGearPerkSlotState.LOCKED_LEVEL;
            }
            else if (premiumLocked)
            {
                State = ExtendedGearPerkSlotState.LOCKED_PREMIUM;
            }
            else
            {
                State = perk.HasPerk ? ExtendedGearPerkSlotState.FULL : ExtendedGearPerkSlotState.EMPTY;
            }
        }

        public ExtendedGearPerkSlotContentModel ContentItem { get; }

        /// <summary>
        /// The perk in the slot; one without a perk (HasPerk false) when the slot is empty.
        /// </summary>
        public BasePerkModel PerkModel { get; }

        public ExtendedGearPerkSlotState State { get; }
    }
}
