namespace Assets.Code.Model.Equipement
{
  /// <summary>
  /// A gear perk slot holds a perk, waits for one, or is locked until a gear level, premium gear, or both.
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
