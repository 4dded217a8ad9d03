namespace Dallato
{
    /// <summary>
    /// The six edges of a widget's volume that an anchor can hold.
    /// </summary>
    public enum AnchorType
    {
        Left,
        Right,
        Top,
        Bottom,
        Front,
        Back
    }
}
