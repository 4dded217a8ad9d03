namespace Assets.Code.Enums
{
    /// <summary>
    /// A layer of the scene that windows are put under; each is found by its tag (WindowLayerUtils).
    /// </summary>
    public enum WindowLayer
    {
        WINDOW
    }
}
