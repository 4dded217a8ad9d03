namespace Assets.Code.Gui
{
    /// <summary>
    /// Marks what kind of window a window is; shared windows are shown by the tags of the top window.
    /// </summary>
    public enum WindowTag
    {
        Fishing
    }
}
