namespace Assets.Code.Enums
{
    /// <summary>
    /// The answer to an application: sent and awaiting the clan (Ok), joined at once (Joined), or why
    /// it was refused.
    /// </summary>
    public enum ApplyToClanResult
    {
        Ok = 0,
        Joined = 1,
        ErrorClanDoesntExist = 2,
        ErrorClanClosed = 3,
        ErrorClanFull = 4,
        ErrorAlreadyInClan = 5,
        ErrorAlreadyApplied = 6,
    }
}
