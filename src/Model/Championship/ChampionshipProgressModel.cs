namespace Assets.Code.Model.Championship
{
    /// <summary>
    /// The player's progress in the running championship, as the status bar is handed it; the status bar
    /// reads nothing of it, so it holds nothing.
    /// </summary>
    public class ChampionshipProgressModel
    {
    }
}
