namespace Assets.Code.Model.Championship
{
    /// <summary>
    /// A player's entry in the championship ranking.
    /// </summary>
    public class ChampionshipRankingEntryModel
    {
    }
}
