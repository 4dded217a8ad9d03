namespace Assets.Code.Managers.InAppPurchase.Enums {
	/// <summary>
	/// The Unity mapping never returns NO_INTERNET; unknown reasons become PURCHASING_UNAVAILABLE
	/// there.
	/// </summary>
	public enum InitializationFailureReason {
		NO_INTERNET,
		PURCHASING_UNAVAILABLE,
		NO_PRODUCTS_AVAILABLE,
		APP_NOT_KNOWN
	}
}
