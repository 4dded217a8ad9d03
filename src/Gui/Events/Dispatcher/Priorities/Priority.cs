using Dallato;

namespace Assets.Code.Gui.Events.Dispatcher.Priorities
{
    /// <summary>
    /// Priorities that states register their window listeners with on their dispatcher.
    /// </summary>
    public static class Priority
    {
        public const int Normal = BaseOrderedDelegate.DEFAULT_PRIORITY;
    }
}
