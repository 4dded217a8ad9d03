namespace Assets.Code.Managers.InAppPurchase.Models {
	/// <summary>
	/// A purchase the store has taken payment for. Payload is the store's receipt, which carries the
	/// payload given to BuyItem; the server verifies it.
	/// </summary>
	public class Purchase {

		public string ItemId { get; private set; }
		public string TransactionId { get; private set; }
		public string Payload { get; private set; }

		public Purchase(string itemId, string transactionId, string payload) {
			ItemId = itemId;
			TransactionId = transactionId;
			Payload = payload;
		}
	}
}
