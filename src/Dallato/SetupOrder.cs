namespace Dallato
{
    /// <summary>
    /// Priorities for the listeners of an entry's setup (VirtualElement.OnSetup): Last runs after the others.
    /// </summary>
    public static class SetupOrder
    {
        public const int Last = int.MaxValue;
    }
}
