namespace Assets.Code.Model.Equipement
{
  /// <summary>
  /// One perk slot of a gear: its state and the perk in it (null unless FULL).
  /// </summary>
  public class ExtendedGearPerkSlotModel : BaseUpdatableModel
  {
    public ExtendedGearPerkSlotModel(ExtendedGearPerkSlotState state, BasePerkModel perkModel)
    {
      State = state;
      PerkModel = perkModel;
    }

    public ExtendedGearPerkSlotState State { get; }

    public BasePerkModel PerkModel { get; }
  }
}
