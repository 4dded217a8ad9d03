using System;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Proto;
using Assets.Code.View.Windows;

namespace Assets.Code.Managers.RewardManager
{
	/// <summary>
	/// Turns the rewards the server gives into rewards the player can claim, and shows them.
	/// </summary>
	public class RewardManager : AbstractGameManager
	{
		public ClaimableRewardModel Create(RewardInfo reward)
		{
			return new ClaimableRewardModel(reward, Content, Game.PlayerManager.Player.Backpack);
		}

		/// <summary>
		/// Opens the rewards window on the reward, which the server has already given. Its claim button plays the
		/// claim of the items; when that ends (or the player taps past it) the window closes and onFinish, which may
		/// be null, runs.
		/// </summary>
		public void ShowAndClaim(ClaimableRewardModel reward, Action onFinish)
		{
			RewardsWindow window = Game.WindowManager.CreateAndAddWindow(Game.WindowManager.LoadWindow<RewardsWindow>());
			window.Setup(reward);
			window.claimClicked += window.Claim;
			bool finished = false;
			window.claimFinished += () =>
			{
				// The window tells claimFinished both on a tap past the claim and when the claim ends.
				if (finished)
				{
					return;
				}
				finished = true;
				Game.WindowManager.CloseWindow(window);
				if (onFinish != null)
				{
					onFinish();
				}
			};
		}
	}
}
