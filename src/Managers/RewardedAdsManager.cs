using System;
using Assets.Code.Model.Content;
using UnityEngine.Advertisements;

namespace Assets.Code.Managers
{
	/// <summary>
	/// Rewarded ads through the ad service; a placement can be shown only while the service has an ad ready for it.
	/// </summary>
	public class RewardedAdsManager : AbstractGameManager
	{
		/// <summary>
		/// The ad the main screen offers, for the reward it gives.
		/// </summary>
		public RewardedAdWithRewardContentModel MainscreenAd
		{
			get { return (RewardedAdWithRewardContentModel)Content.GetRewardedAd(Content.Settings.RewardedAdsId.RewardedAdsMainscreenAdId); }
		}

		/// <summary>
		/// The ad that speeds up the opening of a timed booster.
		/// </summary>
		public RewardedAdContentModel TimedBoosterSpeedUpAd
		{
			get { return Content.GetRewardedAd(Content.Settings.RewardedAdsId.RewardedAdsTimedBoosterSpeedUpAdId); }
		}

		public bool IsPlacementAvailable(string placementId)
		{
			return Advertisement.IsReady(placementId);
		}

		/// <summary>
		/// Shows the placement's ad; onFinished tells whether the player watched it to the end.
		/// </summary>
		public void ShowAd(string placementId, Action<bool> onFinished)
		{
			Advertisement.Show(placementId, new ShowOptions { resultCallback = result => onFinished(result == ShowResult.Finished) });
		}
	}
}
