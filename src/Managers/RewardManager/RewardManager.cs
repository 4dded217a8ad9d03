using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Proto;
using Assets.Code.StateMachines.GameStateMachine;

namespace Assets.Code.Managers.RewardManager
{
	/// <summary>
	/// Turns the rewards the server gives into rewards the player can claim, and shows them to be claimed.
	/// </summary>
	public class RewardManager : AbstractGameManager
	{
		public ClaimableRewardModel Create(RewardInfo reward)
		{
			return new ClaimableRewardModel(reward, Content, Game.PlayerManager.Player.Backpack);
		}

		/// <summary>
		/// Shows the reward over the current state; onFinish (if any) runs once the player has claimed it.
		/// </summary>
		public void ShowAndClaim(ClaimableRewardModel reward, System.Action onFinish)
		{
			Game.GameStateMachine.AddState<RewardsWindowState>().Setup(reward).RegisterOnClose(() =>
			{
				if (onFinish != null)
				{
					onFinish();
				}
			});
		}
	}
}
