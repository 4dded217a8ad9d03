namespace Assets.Code
{
    /// <summary>
    /// How a tween's progress is paced when it has no ease function.
    /// </summary>
    public enum TweenDynamic
    {
        /// <summary>
        /// Even pace.
        /// </summary>
        NoDynamic,
        /// <summary>
        /// Starts fast and slows down towards the end.
        /// </summary>
        SoftExpire,
        /// <summary>
        /// Starts slow and speeds up steadily.
        /// </summary>
        LinearAccelerate
    }
}
