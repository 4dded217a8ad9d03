using System;
using System.Collections.Generic;

using Assets.Code.Managers.InAppPurchase.Enums;
using Assets.Code.Managers.InAppPurchase.Models;

using UnityEngine;
using UnityEngine.Purchasing.Extension;

namespace Assets.Code.Managers.InAppPurchase {
	/// <summary>
	/// Sells store items: registers them with the store, buys them and consumes them once they are
	/// delivered. Outcomes arrive through the events.
	/// </summary>
	public abstract class InAppPurchaseManager : MonoBehaviour {

		public event Action initialized;
		public event Action<InitializationFailureReason> initializationFailed;
		public event Action<Purchase> itemBought;
		public event Action<Item, PurchaseFailureReason> buyItemFailed;

		public abstract Store Store { get; }

		public abstract bool IsInitialized { get; }

		/// <summary>
		/// The modules configure the store in the order given.
		/// </summary>
		public abstract void InitializeWithItemIds(IEnumerable<string> itemIds, params IPurchasingModule[] modules);

		/// <summary>
		/// The payload goes to the store with the purchase and comes back in its receipt.
		/// </summary>
		public abstract void BuyItem(string itemId, string payload);

		/// <summary>
		/// Tells the store a bought item was delivered, so it can be bought again.
		/// </summary>
		public abstract void ConsumeItem(string itemId);

		/// <summary>
		/// Returns null before initialization and for an id the store was not given.
		/// </summary>
		public abstract Item GetItem(string itemId);

		protected void SignalInitialized() {
			if (initialized != null) {
				initialized();
			}
		}

		protected void SignalInitializationFailed(InitializationFailureReason reason) {
			if (initializationFailed != null) {
				initializationFailed(reason);
			}
		}

		protected void SignalItemBought(Purchase purchase) {
			if (itemBought != null) {
				itemBought(purchase);
			}
		}

		protected void SignalBuyItemFailed(Item item, PurchaseFailureReason reason) {
			if (buyItemFailed != null) {
				buyItemFailed(item, reason);
			}
		}
	}
}
