namespace Assets.Code.Model.Events
{
    /// <summary>
    /// Where an event is in its life: not started yet, running, or over.
    /// </summary>
    public enum EventState
    {
        Approaching = 0,
        Active = 1,
        Finished = 2,
    }
}
