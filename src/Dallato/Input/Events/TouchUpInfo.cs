namespace Dallato.Input.Events
{
    /// <summary>
    /// The end of a touch on an object.
    /// </summary>
    public class TouchUpInfo
    {
    }
}
