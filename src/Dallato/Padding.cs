namespace Dallato
{
    /// <summary>
    /// A side of a box.
    /// </summary>
    public enum Padding
    {
        TOP,
        BOTTOM,
        LEFT,
        RIGHT
    }
}
