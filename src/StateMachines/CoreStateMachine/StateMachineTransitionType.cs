namespace Assets.Code.StateMachines.CoreStateMachine
{
    /// <summary>
    /// Whether a transition plays when entering (IN) or leaving (OUT).
    /// </summary>
    public enum StateMachineTransitionType
    {
        IN,
        OUT
    }
}
