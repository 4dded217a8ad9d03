using Assets.Code.Model;

namespace Assets.Code.View.Elements
{
    /// <summary>
    /// A league's details in the rank info window.
    /// </summary>
    public class LeagueDetailsElement : SetupableElement<RankInfoEntryModel>
    {
    }
}
