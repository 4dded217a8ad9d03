using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// The subjects to choose from before writing to support, from the settings.
    /// </summary>
    public class SupportApplicationSubjectState : WindowState<SupportApplicationSubjectState, SupportApplicationSubjectWindow>
    {
    }
}
