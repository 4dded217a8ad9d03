using Assets.Code.Model.ClaimableRewards;

namespace Assets.Code.StateMachines.GameStateMachine
{
    public class ClaimRewardState : GameState
    {
        /// <summary>
        /// The reward is shown and claimed, then GoBackToPreviousState runs as the callback.
        /// </summary>
        public void Setup(ClaimableRewardModel model)
        {
            Game.RewardManager.ShowAndClaim(model, GoBackToPreviousState);
        }
    }
}
