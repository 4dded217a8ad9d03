using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// The challenges.
    /// </summary>
    public class ChallengeWindowState : WindowState<ChallengeWindowState, ChallengeWindow>
    {
    }
}
