namespace Dallato
{
    /// <summary>
    /// Condition checked when an ordered delegate is invoked; a listener whose condition is false
    /// is skipped.
    /// </summary>
    public delegate bool Predicate();
}
