namespace Assets.Code.Model
{
    /// <summary>
    /// The server's word that it has new content, shown to the player, who may reload the game to get it.
    /// </summary>
    public class NewContentMessage
    {
    }
}
