namespace Assets.Code
{
    public enum TweenEventType
    {
        /// <summary>
        /// The sole member, and so value 0, the enum's default.
        /// </summary>
        TweenFinished
    }
}
