namespace Assets.Code
{
    /// <summary>
    /// Which position a tween moves: the transform's world position, or a Dallato widget's pivot in
    /// world or parent space (set through the widget).
    /// </summary>
    public enum TweenPositionMode
    {
        Global,
        DallatoGlobal,
        DallatoLocal
    }
}
