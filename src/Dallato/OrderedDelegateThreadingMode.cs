namespace Dallato
{
    /// <summary>
    /// Ignore runs listeners on the invoking thread; OnlyMainThread hands calls from other threads
    /// to OrderedDelegateManager.
    /// </summary>
    public enum OrderedDelegateThreadingMode
    {
        Ignore,
        OnlyMainThread
    }
}
