using System.Collections.Generic;
using System.Linq;

using Assets.Code.Managers.InAppPurchase.Enums;
using Assets.Code.Managers.InAppPurchase.Models;

using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

using InitializationFailureReason = Assets.Code.Managers.InAppPurchase.Enums.InitializationFailureReason;
using PurchaseFailureReason = Assets.Code.Managers.InAppPurchase.Enums.PurchaseFailureReason;

namespace Assets.Code.Managers.InAppPurchase.Unity {
	/// <summary>
	/// InAppPurchaseManager over Unity IAP. Items are registered as consumables; a bought item stays
	/// pending in the store until ConsumeItem confirms it.
	/// </summary>
	public class UnityInAppPurchaseManager : InAppPurchaseManager, IStoreListener {

		private Store store;
		private string publicKey;
		private IStoreController storeController;

		/// <summary>
		/// Call this before InitializeWithItemIds, which reads publicKey while building the
		/// configuration.
		/// </summary>
		public void Setup(Store store, string publicKey) {
			this.store = store;
			this.publicKey = publicKey;
		}

		public override Store Store {
			get { return store; }
		}

		public override bool IsInitialized {
			get { return storeController != null; }
		}

		public override void InitializeWithItemIds(IEnumerable<string> itemIds, params IPurchasingModule[] modules) {
			// modules needs at least one entry: the first is the main module and the rest are
			// extras. An empty array throws here.
			ConfigurationBuilder builder = ConfigurationBuilder.Instance(modules[0], modules.Skip(1).ToArray());
			// The Google Play public key goes on the builder before Initialize reads it.
			builder.Configure<IGooglePlayConfiguration>().SetPublicKey(publicKey);
			foreach (string itemId in itemIds) {
				// Every id is registered as a consumable, so the same item can be bought again
				// once its purchase is confirmed.
				builder.AddProduct(itemId, ProductType.Consumable);
			}
			// Initialization is asynchronous; the outcome arrives in OnInitialized or
			// OnInitializeFailed.
			UnityPurchasing.Initialize(this, builder);
		}

		public override void BuyItem(string itemId, string payload) {
			if (!IsInitialized) {
				// Before initialization the failure is reported at once, with an Item that carries
				// only the id.
				SignalBuyItemFailed(new Item(itemId, "", 0, "", "", null), PurchaseFailureReason.PURCHASING_UNAVAILABLE);
				return;
			}
			storeController.InitiatePurchase(itemId, payload);
		}

		/// <summary>
		/// Call only after initialization, since storeController is set in OnInitialized.
		/// </summary>
		public override void ConsumeItem(string itemId) {
			storeController.ConfirmPendingPurchase(storeController.products.WithID(itemId));
		}

		public override Item GetItem(string itemId) {
			if (storeController == null) {
				return null;
			}
			Product product = storeController.products.WithID(itemId);
			// Returns null for an unknown id, just as it does before initialization.
			return product == null ? null : CreateItem(product);
		}

		public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
			// IsInitialized becomes true from this assignment on.
			storeController = controller;
			SignalInitialized();
		}

		public void OnInitializeFailed(UnityEngine.Purchasing.InitializationFailureReason error) {
			SignalInitializationFailed(ToInitializationFailureReason(error));
		}

		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) {
			Product product = e.purchasedProduct;
			SignalItemBought(new Purchase(product.definition.id, product.transactionID, product.receipt));
			// Pending leaves the purchase open in the store until ConsumeItem confirms it. An
			// unconfirmed purchase is delivered again after the next initialization.
			return PurchaseProcessingResult.Pending;
		}

		public void OnPurchaseFailed(Product product, UnityEngine.Purchasing.PurchaseFailureReason reason) {
			SignalBuyItemFailed(CreateItem(product), ToPurchaseFailureReason(reason));
		}

		private static Item CreateItem(Product product) {
			ProductMetadata metadata = product.metadata;
			return new Item(product.definition.id, metadata.localizedTitle, metadata.localizedPrice, metadata.localizedPriceString, metadata.isoCurrencyCode, product.transactionID);
		}

		/// <summary>
		/// Only NoProductsAvailable and AppNotKnown are mapped one to one; every other reason
		/// becomes PURCHASING_UNAVAILABLE.
		/// </summary>
		private static InitializationFailureReason ToInitializationFailureReason(UnityEngine.Purchasing.InitializationFailureReason reason) {
			switch (reason) {
				case UnityEngine.Purchasing.InitializationFailureReason.NoProductsAvailable:
					return InitializationFailureReason.NO_PRODUCTS_AVAILABLE;
				case UnityEngine.Purchasing.InitializationFailureReason.AppNotKnown:
					return InitializationFailureReason.APP_NOT_KNOWN;
				default:
					return InitializationFailureReason.PURCHASING_UNAVAILABLE;
			}
		}

		/// <summary>
		/// Unity reasons without their own member here map to UNKNOWN.
		/// </summary>
		private static PurchaseFailureReason ToPurchaseFailureReason(UnityEngine.Purchasing.PurchaseFailureReason reason) {
			switch (reason) {
				case UnityEngine.Purchasing.PurchaseFailureReason.PurchasingUnavailable:
					return PurchaseFailureReason.PURCHASING_UNAVAILABLE;
				case UnityEngine.Purchasing.PurchaseFailureReason.ExistingPurchasePending:
					return PurchaseFailureReason.EXISTING_PURCHASE_PENDING;
				case UnityEngine.Purchasing.PurchaseFailureReason.ProductUnavailable:
					return PurchaseFailureReason.PRODUCT_UNAVAILABLE;
				case UnityEngine.Purchasing.PurchaseFailureReason.SignatureInvalid:
					return PurchaseFailureReason.SIGNATURE_INVALID;
				case UnityEngine.Purchasing.PurchaseFailureReason.UserCancelled:
					return PurchaseFailureReason.USER_CANCELLED;
				case UnityEngine.Purchasing.PurchaseFailureReason.PaymentDeclined:
					return PurchaseFailureReason.PAYMENT_DECLINED;
				case UnityEngine.Purchasing.PurchaseFailureReason.DuplicateTransaction:
					return PurchaseFailureReason.DUPLICATE_TRANSACTION;
				default:
					return PurchaseFailureReason.UNKNOWN;
			}
		}
	}
}
