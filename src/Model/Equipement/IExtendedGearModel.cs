namespace Assets.Code.Model.Equipement
{
    /// <summary>
    /// A gear as the player has it or as it is shown at a fishing spot.
    /// </summary>
    public interface IExtendedGearModel
    {
    }
}
