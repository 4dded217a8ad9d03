namespace Dallato
{
    /// <summary>
    /// What an ordered delegate keeps after it is invoked: Clear drops the listeners, SavedState
    /// remembers the parameters and replays them to listeners added later, SavedStateAndClear does
    /// both.
    /// </summary>
    public enum OrderedDelegateMode
    {
        Normal,
        Clear,
        SavedState,
        SavedStateAndClear
    }
}
