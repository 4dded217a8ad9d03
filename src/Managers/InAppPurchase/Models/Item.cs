namespace Assets.Code.Managers.InAppPurchase.Models {
	/// <summary>
	/// A store item as the store describes it: its localized title and price, and the id of the
	/// last transaction that bought it (null until one did).
	/// </summary>
	public class Item {

		public string Id { get; private set; }
		public string Title { get; private set; }
		public decimal Price { get; private set; }
		public string LocalizedPrice { get; private set; }
		public string IsoCurrencyCode { get; private set; }
		public string TransactionId { get; private set; }

		public Item(string id, string title, decimal price, string localizedPrice, string isoCurrencyCode, string transactionId) {
			Id = id;
			Title = title;
			Price = price;
			LocalizedPrice = localizedPrice;
			IsoCurrencyCode = isoCurrencyCode;
			TransactionId = transactionId;
		}
	}
}
