using Assets.Code.Model.Championship;

namespace Assets.Code.View.Elements
{
    /// <summary>
    /// A championship ranking entry; whether a tap on its player opens the player and whether the player's own entry
    /// is highlighted are the injector's settings, which nothing here shows.
    /// </summary>
    public class ChampionshipRankingEntryElement : SetupableElement<ChampionshipRankingEntryModel>
    {
        public void AllowTapPlayer(bool allow)
        {
        }

        public void SetShowGreenHighlightOnMe(bool show)
        {
        }
    }
}
