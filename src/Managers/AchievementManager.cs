using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Quest;
using Assets.Code.Utils.Logging;

namespace Assets.Code.Managers
{
	/// <summary>
	/// The player's achievements, one for each of the content's, with the progress the server tells once the player
	/// is logged in; claiming the next level of one gives its reward.
	/// </summary>
	public class AchievementManager : AbstractGameManager
	{
		private const string TAG = "AchievementManager";

		private Dictionary<string, AchievementModel> achievements = new Dictionary<string, AchievementModel>();

		public IEnumerable<AchievementModel> Achievements
		{
			get { return achievements.Values; }
		}

		public override void OnGameStarted()
		{
			base.OnGameStarted();
			Game.PlayerManager.initialized += OnPlayerInitialized;
		}

		public override void OnGameModelAvailable()
		{
			base.OnGameModelAvailable();
			achievements = Content.Achievements.ToDictionary(achievement => achievement.Id, achievement => new AchievementModel(achievement));
		}

		private void OnPlayerInitialized()
		{
			Game.ConnectionManager.SendDataAndRegister<AchievementsRequest, AchievementsReply>(new AchievementsRequest(), reply =>
			{
				reply.achievements.ForEach(Update);
			});
		}

		/// <summary>
		/// onClaimed gets the reward when the server gives it; a refused claim is only logged.
		/// </summary>
		public void ClaimAchievement(string achievementId, Action<ClaimableRewardModel> onClaimed)
		{
			Game.ConnectionManager.SendDataAndRegister<ClaimAchievementRequest, ClaimAchievementReply>(new ClaimAchievementRequest { achievementId = achievementId }, reply =>
			{
				if (!reply.success)
				{
					Log.Warning(this, TAG, "claiming achievement " + achievementId + " refused");
					return;
				}
				Update(reply.achievement);
				Game.PlayerManager.Player.Update(reply.player);
				onClaimed(Game.RewardManager.Create(reply.reward));
			});
		}

		private void Update(AchievementInfo info)
		{
			AchievementModel achievement;
			if (achievements.TryGetValue(info.id, out achievement))
			{
				achievement.Update(info);
			}
		}
	}
}
