namespace Dallato
{
    /// <summary>
    /// Priorities for the listeners of an entry's setup (VirtualElement.OnSetup): First runs before the
    /// others, Last after them.
    /// </summary>
    public static class SetupOrder
    {
        public const int First = int.MinValue;
        public const int Last = int.MaxValue;
    }
}
