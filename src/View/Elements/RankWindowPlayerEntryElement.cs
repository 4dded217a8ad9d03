using Assets.Code.Model.Duels;

namespace Assets.Code.View.Elements
{
    /// <summary>
    /// A player's entry in the duel ranking; the injector tells whether it is the player's own, which nothing here
    /// shows.
    /// </summary>
    public class RankWindowPlayerEntryElement : SetupableElement<DuelRankingEntryModel>
    {
        public void SetIsPlayer(bool isPlayer)
        {
        }
    }
}
