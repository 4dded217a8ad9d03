using System;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Proto;
using Assets.Code.Utils.Logging;

namespace Assets.Code.Managers
{
	/// <summary>
	/// Claims the reward of a fishery's fish collection, for the next level of it the player has completed.
	/// </summary>
	public class FishCollectionManager : AbstractGameManager
	{
		private const string TAG = "FishCollectionManager";

		/// <summary>
		/// onClaimed gets the reward when the server gives it; a refused claim is only logged.
		/// </summary>
		public void ClaimFishCollection(string fisheryId, string collectionId, Action<ClaimableRewardModel> onClaimed)
		{
			ClaimFishCollectionRequest request = new ClaimFishCollectionRequest { fisheryId = fisheryId, collectionId = collectionId };
			Game.ConnectionManager.SendDataAndRegister<ClaimFishCollectionRequest, ClaimFishCollectionReply>(request, reply =>
			{
				if (!reply.success)
				{
					Log.Warning(this, TAG, "claiming collection " + collectionId + " of " + fisheryId + " refused");
					return;
				}
				Game.PlayerManager.Player.Update(reply.player);
				onClaimed(Game.RewardManager.Create(reply.reward));
			});
		}
	}
}
