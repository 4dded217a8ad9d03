namespace Assets.Code.Managers.InAppPurchase.Models {
	/// <summary>
	/// What a purchase is reported as: one unit of a store item.
	/// </summary>
	public class PurchaseDataModel {

		private const string CATEGORY = "InAppPurchase";

		public string TransactionId { get; private set; }
		public string Category { get; private set; }
		public int Quantity { get; private set; }
		public string CurrencyCode { get; private set; }

		public static PurchaseDataModel Create(string transactionId, string itemId, string itemName, string category, decimal price, int quantity, string currencyCode) {
			return new PurchaseDataModel() {
				TransactionId = transactionId,
				Category = category,
				Quantity = quantity,
				CurrencyCode = currencyCode
			};
		}

		public static PurchaseDataModel CreateFromItem(Item item) {
			// Takes the transaction id stored on the item; use the other overload to supply a
			// different id.
			return CreateFromItemWithTransactionId(item, item.TransactionId);
		}

		public static PurchaseDataModel CreateFromItemWithTransactionId(Item item, string transactionId) {
			// Every purchase made from an item is reported as quantity 1 in the fixed CATEGORY.
			return Create(transactionId, item.Id, item.Title, CATEGORY, item.Price, 1, item.IsoCurrencyCode);
		}
	}
}
