namespace Dallato.Input.Events
{
    /// <summary>
    /// A tap on an object.
    /// </summary>
    public class TapInfo : EventInfo
    {
        /// <summary>
        /// The handlers of the object that was tapped.
        /// </summary>
        public GestureHandlers Handler;
    }
}
