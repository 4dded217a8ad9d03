namespace Dallato
{
    /// <summary>
    /// Full logs every add, remove and invocation.
    /// </summary>
    public enum OrderedDelegateDebugMode
    {
        None,
        Full
    }
}
