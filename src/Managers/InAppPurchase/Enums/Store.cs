namespace Assets.Code.Managers.InAppPurchase.Enums {
	/// <summary>
	/// The store the packs are sold through; content prices each pack for a store.
	/// </summary>
	public enum Store {
		CAFE_BAZAAR
	}
}
