using System;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;

namespace Assets.Code.Managers
{
	/// <summary>
	/// The duel booster: boosters stack up over time, and one is claimed once the player has won the
	/// anchors it needs. DuelBoosterInfoModel is asked from the server once the player is initialized,
	/// and follows each duel's finish.
	/// </summary>
	public class DuelBoosterManager : AbstractGameManager
	{
		public DuelBoosterInfoModel DuelBoosterInfoModel { get; private set; }

		public override void OnGameStarted()
		{
			base.OnGameStarted();
			Game.PlayerManager.initialized += OnPlayerInitialized;
		}

		public override void OnGameModelAvailable()
		{
			base.OnGameModelAvailable();
			if (DuelBoosterInfoModel == null)
			{
				DuelBoosterInfoModel = new DuelBoosterInfoModel(Content.Settings.DuelBoosterRequiredAnchors, null);
			}
		}

		private void OnPlayerInitialized()
		{
			Game.ConnectionManager.SendDataAndRegister<DuelBoosterInfoRequest, DuelBoosterInfo>(new DuelBoosterInfoRequest(), DuelBoosterInfoModel.Update);
		}

		/// <summary>
		/// A claim the server refuses has no reward: the model is updated and onClaimed is not called.
		/// </summary>
		public void ClaimDuelBooster(Action<ClaimableRewardModel> onClaimed)
		{
			Game.ConnectionManager.SendDataAndRegister<ClaimDuelBoosterRequest, ClaimDuelBoosterReply>(new ClaimDuelBoosterRequest(), reply =>
			{
				DuelBoosterInfoModel.Update(reply.duelBoosterInfo);
				if (reply.reward != null)
				{
					onClaimed(Game.RewardManager.Create(reply.reward));
				}
			});
		}
	}
}
