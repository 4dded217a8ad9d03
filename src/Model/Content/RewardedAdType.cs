namespace Assets.Code.Model.Content
{
	public enum RewardedAdType
	{
		FISHING_REWARD_MULTIPLIER = 0,
		SHOP_PACK = 1,
		REWARD = 2,
		TIMED_BOOSTER = 3,
		TIMED_BOOSTER_SPEEDUP = 4,
		/// <summary>
		/// The ads that open a timed booster: TIMED_BOOSTER.
		/// </summary>
		OpenTimedBooster = TIMED_BOOSTER,
	}
}
