using UnityEngine.Advertisements;

namespace Assets.Code.Managers
{
	/// <summary>
	/// Rewarded ads through the ad service; a placement can be shown only while the service has an ad ready for it.
	/// </summary>
	public class RewardedAdsManager : AbstractGameManager
	{
		public bool IsPlacementAvailable(string placementId)
		{
			return Advertisement.IsReady(placementId);
		}
	}
}
