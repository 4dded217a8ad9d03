namespace Assets.Code.Enums
{
	public enum ShopItemType
	{
		/// <summary>
		/// Values follow the declaration order; inserting a member shifts the later ones.
		/// </summary>
		SOFT_CURRENCY,
		BOOSTER,
		IN_APP_PURCHASE,
		BUFF,
	}
}
