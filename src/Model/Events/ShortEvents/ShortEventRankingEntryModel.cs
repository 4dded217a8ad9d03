namespace Assets.Code.Model.Events.ShortEvents
{
    /// <summary>
    /// A player's entry in a short event's ranking.
    /// </summary>
    public class ShortEventRankingEntryModel
    {
    }
}
