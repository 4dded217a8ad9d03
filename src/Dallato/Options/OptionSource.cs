namespace Dallato.Options
{
    /// <summary>
    /// Where an option takes its value from: Inherited uses the fallback the caller passes, Value
    /// uses the option's own value.
    /// </summary>
    public enum OptionSource
    {
        Inherited,
        Value
    }
}
