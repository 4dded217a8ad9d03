namespace Assets.Code.Model.Events.ShortEvents
{
    /// <summary>
    /// What the last update brought the player: nothing, more points, or a new threshold reached.
    /// </summary>
    public enum ShortEventProgressChange
    {
        None = 0,
        PointsGain = 1,
        ThresholdGain = 2,
    }
}
