namespace Dallato
{
    /// <summary>
    /// The font a text is drawn with; each type's font is the resource Fonts/&lt;type&gt;.
    /// </summary>
    public enum FontType
    {
        Default
    }
}
