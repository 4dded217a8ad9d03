using Assets.Code.Model.Events.ShortEvents;

namespace Assets.Code.View.Elements.Events.ShortEvents
{
    /// <summary>
    /// A player's entry in a short event's ranking.
    /// </summary>
    public class ShortEventRankingElement : SetupableElement<ShortEventRankingEntryModel>
    {
    }
}
