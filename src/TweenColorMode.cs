namespace Assets.Code
{
    /// <summary>
    /// Which colour a tween changes: the colour of the target's Dallato widget.
    /// </summary>
    public enum TweenColorMode
    {
        DallatoWidget
    }
}
