using System;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Proto;
using Assets.Code.Utils.Logging;

namespace Assets.Code.Managers
{
	/// <summary>
	/// Claims the reward of the player's current story quest once it is completed; the story then goes on to its
	/// next quest.
	/// </summary>
	public class QuestManager : AbstractGameManager
	{
		private const string TAG = "QuestManager";

		/// <summary>
		/// onClaimed gets the reward when the server gives it; a refused claim is only logged.
		/// </summary>
		public void ClaimStoryQuest(Action<ClaimableRewardModel> onClaimed)
		{
			SendClaim(false, onClaimed);
		}

		/// <summary>
		/// For testing the story: the server completes the current quest first, then it is claimed.
		/// </summary>
		public void ForceFinishStoryQuest(Action<ClaimableRewardModel> onClaimed)
		{
			SendClaim(true, onClaimed);
		}

		private void SendClaim(bool forceFinish, Action<ClaimableRewardModel> onClaimed)
		{
			Game.ConnectionManager.SendDataAndRegister<ClaimStoryQuestRequest, ClaimStoryQuestReply>(new ClaimStoryQuestRequest { forceFinish = forceFinish }, reply =>
			{
				if (!reply.success)
				{
					Log.Warning(this, TAG, "claiming the story quest refused");
					return;
				}
				Game.PlayerManager.Player.Update(reply.player);
				Game.FisheryManager.UpdateStoryQuests(reply.player.storyQuests);
				onClaimed(Game.RewardManager.Create(reply.reward));
			});
		}
	}
}
