namespace Assets.Code.Managers.Analytics
{
    /// <summary>
    /// The steps of the game's start, logged as they are reached.
    /// </summary>
    public enum StartingEvent
    {
        AppLinkAvailable,
        LoginFinished,
        MainscreenLoaded
    }
}
