namespace Assets.Code.Model.Events
{
    /// <summary>
    /// The state of one interval (day) of an event. Clan events name the states Finished, Active,
    /// InFuture and Failed; they are the same values as COMPLETED, ACTIVE, APPROACHING and PAST.
    /// NEXT_UNLOCKED is an approaching interval whose start is the next to come.
    /// </summary>
    public enum EventIntervalStatus
    {
        APPROACHING = 0,
        NEXT_UNLOCKED = 1,
        ACTIVE = 2,
        COMPLETED = 3,
        PAST = 4,

        InFuture = APPROACHING,
        Active = ACTIVE,
        Finished = COMPLETED,
        Failed = PAST,
    }
}
