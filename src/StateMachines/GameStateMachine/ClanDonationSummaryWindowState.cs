using Assets.Code.Model.Messages;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// Window state for a donations-finished message, with no logic beyond the base.
    /// </summary>
    public class ClanDonationSummaryWindowState : WindowState<ClanDonationSummaryWindowState, ClanDonationSummaryWindow, ClanDonationsFinishedMessage>
    {
    }
}
