namespace Assets.Code.Model.Player
{
    /// <summary>
    /// A collection of a fishery's fish as the player has filled it.
    /// </summary>
    public class FishCollectionModel
    {
    }
}
