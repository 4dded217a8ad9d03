using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Proto;

namespace Assets.Code.Managers.RewardManager
{
	/// <summary>
	/// Turns the rewards the server gives into rewards the player can claim.
	/// </summary>
	public class RewardManager : AbstractGameManager
	{
		public ClaimableRewardModel Create(RewardInfo reward)
		{
			return new ClaimableRewardModel(reward, Content, Game.PlayerManager.Player.Backpack);
		}
	}
}
