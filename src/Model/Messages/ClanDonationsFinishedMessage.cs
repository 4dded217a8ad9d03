namespace Assets.Code.Model.Messages
{
    /// <summary>
    /// The server's word that the clan's donations have finished, shown to the player as their summary.
    /// </summary>
    public class ClanDonationsFinishedMessage
    {
    }
}
