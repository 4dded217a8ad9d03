namespace Assets.Code.Model.Championship
{
    /// <summary>
    /// The reward for a range of places in the championship.
    /// </summary>
    public class ChampionshipRewardModel
    {
    }
}
