namespace Assets.Code.Model.Player
{
    /// <summary>
    /// LOCKED_LEVEL_AND_PREMIUM is its own value, not a flag combination of the two locks.
    /// </summary>
    public enum ExtendedGearPerkSlotState
    {
        EMPTY,
        FULL,
        LOCKED_LEVEL,
        LOCKED_PREMIUM,
        LOCKED_LEVEL_AND_PREMIUM,
    }
}
