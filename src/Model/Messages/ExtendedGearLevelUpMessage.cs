using Assets.Code.Model.Player;

namespace Assets.Code.Model.Messages
{
    /// <summary>
    /// A gear that has gone up a level: the gear, the level it reached and the perk slot that goes with that level.
    /// </summary>
    public class ExtendedGearLevelUpMessage
    {
        public ExtendedGearLevelUpMessage(ExtendedGearModel extendedGear, int level, ExtendedGearPerkSlotModel perk)
        {
            ExtendedGear = extendedGear;
            Level = level;
            Perk = perk;
        }

        public ExtendedGearModel ExtendedGear { get; }

        public int Level { get; }

        public ExtendedGearPerkSlotModel Perk { get; }
    }
}
