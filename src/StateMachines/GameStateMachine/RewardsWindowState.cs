using Assets.Code.Model.ClaimableRewards;
using Assets.Code.View.Windows;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// A reward the server gave, shown until the player claims it; the claim's animation ends the state.
    /// </summary>
    public class RewardsWindowState : WindowState<RewardsWindowState, RewardsWindow, ClaimableRewardModel>
    {
        protected override void OnResumeState()
        {
            base.OnResumeState();
            window.claimClicked += window.Claim;
            window.claimFinished += GoBackToPreviousState;
        }

        protected override void OnPauseState()
        {
            base.OnPauseState();
            window.claimClicked -= window.Claim;
            window.claimFinished -= GoBackToPreviousState;
        }

        /// <summary>
        /// The reward must be claimed: closing claims it.
        /// </summary>
        protected override void OnCloseButtonClicked()
        {
            window.Claim();
        }
    }
}
