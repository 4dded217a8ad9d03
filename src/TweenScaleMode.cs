namespace Assets.Code
{
    /// <summary>
    /// Which scale a tween changes.
    /// </summary>
    public enum TweenScaleMode
    {
        Local
    }
}
