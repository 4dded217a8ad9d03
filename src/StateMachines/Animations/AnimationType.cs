namespace Assets.Code.StateMachines.Animations
{
    /// <summary>
    /// The moments of a state change at which a window animates: the state left, the state entered, a state paused
    /// under a new one and a state resumed, and the window being shown.
    /// </summary>
    public enum AnimationType
    {
        OldStateAnimation,
        NewStateAnimation,
        PauseStateAnimation,
        ResumeStateAnimation,
        OnShow
    }
}
