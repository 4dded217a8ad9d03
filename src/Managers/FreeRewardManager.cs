using System;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.Utils.Logging;

namespace Assets.Code.Managers
{
	/// <summary>
	/// The free boosters the player may open, as the server tells once the player is logged in; claiming one opens
	/// it and gives its reward.
	/// </summary>
	public class FreeRewardManager : AbstractGameManager
	{
		private const string TAG = "FreeRewardManager";

		public FreeBoosterModel FreeBooster { get; } = new FreeBoosterModel();

		public override void OnGameStarted()
		{
			base.OnGameStarted();
			Game.PlayerManager.initialized += OnPlayerInitialized;
		}

		private void OnPlayerInitialized()
		{
			Game.ConnectionManager.SendDataAndRegister<FreeRewardRequest, FreeRewardReply>(new FreeRewardRequest(), reply =>
			{
				FreeBooster.Update(Content.GetFreeReward(reply.freeRewardId), reply.amount);
			});
		}

		/// <summary>
		/// onClaimed gets the reward when the server gives it; a refused claim is only logged.
		/// </summary>
		public void ClaimFreeBooster(Action<ClaimableRewardModel> onClaimed)
		{
			Game.ConnectionManager.SendDataAndRegister<ClaimFreeRewardRequest, ClaimFreeRewardReply>(new ClaimFreeRewardRequest(), reply =>
			{
				if (!reply.success)
				{
					Log.Warning(this, TAG, "claiming a free booster refused");
					return;
				}
				FreeBooster.Update(FreeBooster.FreeReward, reply.amount);
				Game.PlayerManager.Player.Update(reply.player);
				onClaimed(Game.RewardManager.Create(reply.reward));
			});
		}
	}
}
