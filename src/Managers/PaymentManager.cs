/*
 * Runs the in-app purchase flow: it starts the store layer once the player profile arrives, opens
 * each purchase with the game server, hands the buy to the store, and settles it when the server's
 * completion message comes back. The store manager comes from a factory in Awake, and its events
 * drive the handlers below. A purchase goes through these steps in order: BuyItem, an init
 * request, the reply, the store buy, a receipt verification request, and the server's
 * InAppPurchaseCompletedMessage. The pending callbacks for each item id, the pack table and the
 * queued completion messages are shared between these steps and are reset in OnGameStarted.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Assets.Code.Managers.InAppPurchase;
using Assets.Code.Managers.InAppPurchase.Enums;
using Assets.Code.Managers.InAppPurchase.Models;
using Assets.Code.Managers.InAppPurchase.Unity;
using Assets.Code.Managers.Network;
using Assets.Code.Managers.Windows;
using Assets.Code.Model;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Price;
using Assets.Code.Model.Content.Shop;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Reward;
using Assets.Code.Purchasing;
using Assets.Code.Utils;
using Assets.Code.Utils.Logging;

using Dallato;

using UnityEngine;
using UnityEngine.Purchasing.Extension;
using System.Linq;

namespace Assets.Code.Managers {
	public class PaymentManager : AbstractGameManager {
		
		private const string TAG = "PaymentManager";

		private InAppPurchaseManager inAppPurchaseManager;

		/// <summary>
		/// Holds the callbacks of each purchase in flight, keyed by item id. An entry is added in
		/// BuyItem and removed only through GetAndClearRequestCallbacks, so there can be at most
		/// one open purchase per item.
		/// </summary>
		private Dictionary<string, RequestCallbacks> buyItemCallbacks;
		
		/// <summary>
		/// Raised for successful purchases of currency packs. rewardReceived below is raised for
		/// every other successful pack.
		/// </summary>
		public OrderedDelegate<InAppPurchaseRewardModel> inAppPurchaseRewardReceived = new OrderedDelegate<InAppPurchaseRewardModel>();
		public OrderedDelegate<ClaimableRewardModel> rewardReceived = new OrderedDelegate<ClaimableRewardModel>();

		public event Action initialized;
		public event Action<PurchaseDataModel> purchaseInitialized;
		public event Action<PurchaseDataModel> purchaseCompleted;

		/// <summary>
		/// Completion messages that arrive before the store layer is initialized are kept here and
		/// replayed in arrival order once initialization succeeds.
		/// </summary>
		private List<InAppPurchaseCompletedMessage> cachedServerPurchaseCompletedMessages = new List<InAppPurchaseCompletedMessage>();

		private Dictionary<string, InAppPurchaseContentItemModel> inAppPurchasePacks;
		
		private List<FacebookStoreProductInfo> facebookStoreProducts;
		
		/// <summary>
		/// Set when the profile data arrives and read by Update, so the store layer is initialized
		/// from the frame loop instead of inside the profile callback.
		/// </summary>
		private bool shallInitialize;

		public Store Store {
			get { return inAppPurchaseManager.Store; }
		}

		/// <summary>
		/// Returns null when the id has no pack, e.g. before initialization, when the table is
		/// still empty.
		/// </summary>
		public InAppPurchaseContentItemModel GetPrice(string id) {
			InAppPurchaseContentItemModel ret = null;
			inAppPurchasePacks.TryGetValue(id, out ret);
			return ret;
		}

		/// <summary>
		/// Resets all per-session purchase state. A stale shallInitialize or cached message from an
		/// earlier session cannot leak into the new one.
		/// </summary>
		public override void OnGameStarted() {
			base.OnGameStarted();
			shallInitialize = false;
			cachedServerPurchaseCompletedMessages = new List<InAppPurchaseCompletedMessage>();

			buyItemCallbacks = new Dictionary<string, RequestCallbacks>();
			inAppPurchasePacks = new Dictionary<string, InAppPurchaseContentItemModel>();

			Game.PlayerManager.initData += InitData;
			
			// Both server messages are handled only after the player is initialized.
			ResponseListener<InAppPurchaseCompletedMessage>.ResponseAfterPlayerInit(OnInAppPurchaseCompletedMessage, Game.PlayerManager, Game.ConnectionManager);
			ResponseListener<PurchaseWaitingForClaimReply>.ResponseAfterPlayerInit(OnPurchaseWaitingForClaimReply, Game.PlayerManager, Game.ConnectionManager);
		}

		public override void OnGameStopped() {
			initialized = null;
			inAppPurchaseRewardReceived.ClearListeners();
			purchaseInitialized = null;
			purchaseCompleted = null;

			base.OnGameStopped();
		}

		private void InitData(MyProfileReply myProfileReply) {
			facebookStoreProducts = myProfileReply.facebookStoreProducts;
			shallInitialize = true;
		}

		/// <summary>
		/// Clears the flag before calling, so the store layer is initialized at most once per
		/// profile load. Only ids for the current store are passed, and ids containing "unused" are
		/// left out. The profile's store product list goes to the first purchasing module, and the
		/// standard Unity module comes second.
		/// </summary>
		private void Update() {
			if (shallInitialize) {
				
				shallInitialize = false;
				
				inAppPurchaseManager.InitializeWithItemIds(
					Content.InAppPurchases.Where(i => i.Store == inAppPurchaseManager.Store && !i.Id.Contains("unused")).Select(i => i.Id),
					new BRARIMEXPurchasingModule()
					{
						products = facebookStoreProducts
					},
					UnityEngine.Purchasing.StandardPurchasingModule.Instance()
				);
				
			}
		}

		public void BuyItem(InAppPriceModel price, Action onOk, Action onFail) {
			BuyItem(price.Id, onOk, onFail);
		}

		/// <summary>
		/// If the store layer is not initialized, onFail runs at once. A second call for an item
		/// that already has a pending purchase returns without calling either callback, and the
		/// first purchase's callbacks stay in place. Input stays blocked until SignalItemBought or
		/// SignalBuyItemFailed unlocks it.
		/// </summary>
		public void BuyItem(string itemId, Action onOk, Action onFail) {
			if (IsInitialized) {
				if (buyItemCallbacks.ContainsKey(itemId)) {
					return;
				}

				Dallato.Root.GetInstance().BlockInput();

				buyItemCallbacks[itemId] = new RequestCallbacks(onOk, onFail);

				SendInAppPurchaseInitRequest(itemId);
			} else {
				onFail();
			}
		}

		public bool IsInitialized {
			get { return inAppPurchaseManager != null && inAppPurchaseManager.IsInitialized; }
		}

		public ICollection<InAppPurchaseContentItemModel> InAppPurchasePacks {
			get { return inAppPurchasePacks.Values; }
		}

		/// <summary>
		/// Uses the dictionary indexer, so an unknown id throws KeyNotFoundException. GetPrice
		/// returns null instead.
		/// </summary>
		public InAppPurchaseContentItemModel GetInAppPurchasePack(string inAppPurchasePackId) {
			return inAppPurchasePacks[inAppPurchasePackId];
		}

		/// <summary>
		/// Creates the store manager and subscribes to its events before any game callbacks run.
		/// IsInitialized and every store call rely on this field.
		/// </summary>
		private void Awake() {
			inAppPurchaseManager = UnityInAppPurchaseManagerFactory.CreateInAppPurchaseManager(gameObject, Config.GooglePlayPublicKey);
			inAppPurchaseManager.initialized += OnInAppPurchaseManagerInitialized;
			inAppPurchaseManager.initializationFailed += OnInAppPurchaseManagerInitializationFailed;
			inAppPurchaseManager.itemBought += OnInAppPurchaseManagerItemBought;
			inAppPurchaseManager.buyItemFailed += OnInAppPurchaseManagerBuyItemFailed;
		}

		/// <summary>
		/// Builds the pack table first, so listeners of initialized already see it. Then replays
		/// the messages queued while the store was not ready, and finally replaces the queue with a
		/// new list.
		/// </summary>
		private void OnInAppPurchaseManagerInitialized() {
			Log.Info(gameObject, TAG, "InAppPurchaseManager initialized");
			SetupInAppPurchasePacks();
			SignalInitialized();

			if (cachedServerPurchaseCompletedMessages.Count > 0) {
				Log.Info(gameObject, TAG, "InAppPurchaseManager processing cached completed messages: " + cachedServerPurchaseCompletedMessages.Count);
				foreach (InAppPurchaseCompletedMessage message in cachedServerPurchaseCompletedMessages) {
					OnInAppPurchaseCompletedMessage(message);
				}
			}

			cachedServerPurchaseCompletedMessages = new List<InAppPurchaseCompletedMessage>();
		}

		private void SetupInAppPurchasePacks() {
			foreach (InAppPurchaseShopItemContentModel model in Content.InAppPurchases) {
				if (model.Store == inAppPurchaseManager.Store) {
					inAppPurchasePacks[model.Id] = new InAppPurchaseContentItemModel(model, GetItem(model.Id));
				}
			}
		}

		/// <summary>
		/// Listeners of initialized are called once and then dropped. A later initialization does
		/// not call them again.
		/// </summary>
		private void SignalInitialized() {
			if (initialized != null) {
				initialized();
				initialized = null;
			}
		}

		/// <summary>
		/// Only logs the failure, so IsInitialized stays false and BuyItem will fail at once. A
		/// missing connection is logged as a warning, and any other reason as an error.
		/// </summary>
		private void OnInAppPurchaseManagerInitializationFailed(InitializationFailureReason initializationFailureReason) {
			string msg = "InAppPurchaseManager initialization failed, reason: " + initializationFailureReason;
			if (initializationFailureReason == InitializationFailureReason.NO_INTERNET) {
				Log.Warning(gameObject, TAG, msg);
			} else {
				Log.Error(gameObject, TAG, msg);
			}
		}

		/// <summary>
		/// The store purchase succeeded. Its Payload is sent to the server as the receipt to
		/// verify. The outcome is not taken from the reply but from the server's later
		/// InAppPurchaseCompletedMessage.
		/// </summary>
		private void OnInAppPurchaseManagerItemBought(Purchase purchasedItem) {
			SendInAppPurchaseVerifyReceiptRequest(purchasedItem.ItemId, purchasedItem.TransactionId, purchasedItem.Payload);
		}

		/// <summary>
		/// User cancellation and unknown reasons are logged as warnings, and all other reasons as
		/// errors. In every case the pending callbacks get the failure and input is unlocked.
		/// </summary>
		private void OnInAppPurchaseManagerBuyItemFailed(Item item, PurchaseFailureReason purchaseFailureReason) {
			string msg = "InAppPurchaseManager.BuyItem failed, reason: " + purchaseFailureReason;
			switch (purchaseFailureReason) {
				case PurchaseFailureReason.USER_CANCELLED:
				case PurchaseFailureReason.UNKNOWN:
					Log.Warning(gameObject, TAG, msg);
					break;
				default:
					Log.Error(gameObject, TAG, msg);
					break;
			}

			SignalBuyItemFailed(item.Id);
		}

		private void SendInAppPurchaseInitRequest(string itemId) {
			Game.WindowManager.ShowThrobber(true);

			// The price goes to the server in hundredths of the store price, truncated to uint.
			// For example, a price of 1.5 is sent as 150. The throbber shown here is hidden in
			// OnInAppPurchaseInitReply.
			Game.ConnectionManager.SendDataAndRegisterForAsynchronousReply<InAppPurchaseInitRequest, InAppPurchaseInitReply>(
				new InAppPurchaseInitRequest() {
					itemId = itemId,
					store = inAppPurchaseManager.Store.ToContentModel(),
					currency = GetItemCurrency(itemId),
					price = (uint)(GetItem(itemId).Price * 100)
				},
				OnInAppPurchaseInitReply
			);
		}

		/// <summary>
		/// On success, the server's txId becomes the payload of the store purchase. Otherwise the
		/// item's callbacks get the failure.
		/// </summary>
		private void OnInAppPurchaseInitReply(InAppPurchaseInitReply inAppPurchaseInitReply) {
			Game.WindowManager.HideThrobber();

			if (inAppPurchaseInitReply.result) {
				ProceedWithItemPurchase(inAppPurchaseInitReply.itemId, inAppPurchaseInitReply.txId);
			} else {
				SignalBuyItemFailed(inAppPurchaseInitReply.itemId);
			}
		}

		/// <summary>
		/// Raises purchaseInitialized before the store buy starts, with the server transaction id.
		/// </summary>
		private void ProceedWithItemPurchase(string itemId, string payload) {
			SignalPurchaseInitialized(itemId, payload);
			inAppPurchaseManager.BuyItem(itemId, payload);
		}

		/// <summary>
		/// Any exception thrown while building or sending the request is caught and only logged.
		/// </summary>
		private void SendInAppPurchaseVerifyReceiptRequest(string itemId, string transactionId, string receipt) {
			try {
				Game.ConnectionManager.SendDataAndRegister<InAppPurchaseVerifyReceiptRequest, InAppPurchaseVerifyReceiptReply>(
					new InAppPurchaseVerifyReceiptRequest() {
						itemId = itemId,
						store = inAppPurchaseManager.Store.ToContentModel(),
						transactionId = transactionId,
						receipt = receipt,
						currency = GetItemCurrency(itemId),
						countryCode = GetItemCountryCode(itemId)
					},
					OnInAppPurchaseVerifyReceiptReply
				);
			}
			catch (Exception e)
			{
				Log.Info(gameObject, TAG, "InAppPurchaseManager failed init SendInAppPurchaseVerifyReceiptRequest : " + e.Message);
			}
		}

		/// <summary>
		/// Nothing is done here, because the purchase result comes from
		/// OnInAppPurchaseCompletedMessage.
		/// </summary>
		private void OnInAppPurchaseVerifyReceiptReply(InAppPurchaseVerifyReceiptReply inAppPurchaseVerifyReceiptReply) {
		}

		/// <summary>
		/// Messages received before the store is initialized are queued and replayed later by
		/// OnInAppPurchaseManagerInitialized.
		/// </summary>
		private void OnInAppPurchaseCompletedMessage(InAppPurchaseCompletedMessage inAppPurchaseCompletedMessage) {
			if (!inAppPurchaseManager.IsInitialized) {
				cachedServerPurchaseCompletedMessages.Add(inAppPurchaseCompletedMessage);
				return;
			}

			// For a success, the step order is: consume the item in the store, raise
			// purchaseCompleted, deliver the reward, and finally unlock input and run the caller's
			// onOk. For a currency pack, the reward is labelled with the pack's TranslationId, or
			// with the item id when the pack is not in the table.
			if (inAppPurchaseCompletedMessage.result == InAppPurchaseCompletedMessage.Result.SUCCESS) {
				inAppPurchaseManager.ConsumeItem(inAppPurchaseCompletedMessage.itemId);

				SignalPurchaseCompleted(inAppPurchaseCompletedMessage.itemId);
				if (Content.GetInAppPurchaseContentModel(inAppPurchaseCompletedMessage.itemId).IsCurrency) {
					string translationId = inAppPurchasePacks.ContainsKey(inAppPurchaseCompletedMessage.itemId)
						                       ? inAppPurchasePacks[inAppPurchaseCompletedMessage.itemId].TranslationId
						                       : inAppPurchaseCompletedMessage.itemId;
					inAppPurchaseRewardReceived.Invoke(new InAppPurchaseRewardModel(translationId, Game.RewardManager.Create(inAppPurchaseCompletedMessage.reward)));
				} else {
					rewardReceived.Invoke(Game.RewardManager.Create(inAppPurchaseCompletedMessage.reward));
				}

				SignalItemBought(inAppPurchaseCompletedMessage.itemId);
			} else if (inAppPurchaseCompletedMessage.result == InAppPurchaseCompletedMessage.Result.DUPLICATED_RECEIPT) {
				inAppPurchaseManager.ConsumeItem(inAppPurchaseCompletedMessage.itemId);
				SignalBuyItemFailed(inAppPurchaseCompletedMessage.itemId);
			} else {
				SignalBuyItemFailed(inAppPurchaseCompletedMessage.itemId);
				Log.Error(gameObject, TAG, "InAppPurchaseVerifyReceipt failed, reason: " + inAppPurchaseCompletedMessage.result);
			}
		}

		/// <summary>
		/// The server reports a purchase waiting to be claimed, and the client answers by asking
		/// for a refresh.
		/// </summary>
		private void OnPurchaseWaitingForClaimReply(PurchaseWaitingForClaimReply purchaseWaitingForClaimReply) {
			Game.ConnectionManager.SendRefreshRequest();
			Log.Debug(gameObject, TAG, "sending refresh");
		}

		/// <summary>
		/// Input is unlocked even when no callbacks are registered for the item, as happens for a
		/// completion replayed from the cache.
		/// </summary>
		private void SignalItemBought(string itemId) {
			Dallato.Root.GetInstance().UnlockInput();
			RequestCallbacks callbacks = GetAndClearRequestCallbacks(itemId);
			if (callbacks != null) {
				callbacks.SignalOk();
			}
		}

		private void SignalBuyItemFailed(string itemId) {
			Dallato.Root.GetInstance().UnlockInput();
			RequestCallbacks callbacks = GetAndClearRequestCallbacks(itemId);
			if (callbacks != null) {
				callbacks.SignalFailed();
			}
		}

		/// <summary>
		/// Returns null when no purchase is pending for the id. Otherwise it removes the entry, so
		/// each callback pair fires at most once.
		/// </summary>
		private RequestCallbacks GetAndClearRequestCallbacks(string itemId) {
			RequestCallbacks ret;
			if (buyItemCallbacks.TryGetValue(itemId, out ret)) {
				buyItemCallbacks.Remove(itemId);
			}

			return ret;
		}

		/// <summary>
		/// The model is built only when purchaseInitialized has listeners. On CAFE_BAZAAR, when the
		/// content has a price entry for the item, the model is rebuilt with that content price,
		/// and the item id is passed for both id fields.
		/// </summary>
		private void SignalPurchaseInitialized(string itemId, string transactionId) {
			if (purchaseInitialized != null) {
				PurchaseDataModel purchase = PurchaseDataModel.CreateFromItemWithTransactionId(GetItem(itemId), transactionId);

				if (Store == Store.CAFE_BAZAAR && Content.InAppPurchasePriceContentItems.ContainsKey(itemId)) {
					InAppPurchasePackPriceContentModel price = Content.InAppPurchasePriceContentItems[itemId];
					purchase = PurchaseDataModel.Create(transactionId, itemId, itemId, purchase.Category, (decimal)price.Price, purchase.Quantity, purchase.CurrencyCode);
				}

				purchaseInitialized(purchase);
			}
		}

		private void SignalPurchaseCompleted(string itemId) {
			if (purchaseCompleted != null) {
				PurchaseDataModel purchase = PurchaseDataModel.CreateFromItem(GetItem(itemId));

				if (Store == Store.CAFE_BAZAAR && Content.InAppPurchasePriceContentItems.ContainsKey(itemId)) {
					InAppPurchasePackPriceContentModel price = Content.InAppPurchasePriceContentItems[itemId];
					purchase = PurchaseDataModel.Create(purchase.TransactionId, itemId, itemId, purchase.Category, (decimal)price.Price, purchase.Quantity, purchase.CurrencyCode);
				}

				purchaseCompleted(purchase);
			}
		}

		/// <summary>
		/// Same rebuild as above, but the content price is divided by 100. For example, 12000
		/// becomes 120.
		/// </summary>
		private PurchaseDataModel GetBazaarPurchaseModel(string itemId, PurchaseDataModel paymentManagerModel) {
			InAppPurchasePackPriceContentModel model = Content.InAppPurchasePriceContentItems[itemId];
			return PurchaseDataModel.Create(paymentManagerModel.TransactionId, itemId, itemId, paymentManagerModel.Category, (decimal)(model.Price / 100f), paymentManagerModel.Quantity, paymentManagerModel.CurrencyCode);
		}

		private string GetItemCurrency(string itemId) {
			return GetItem(itemId).IsoCurrencyCode;
		}

		/// <summary>
		/// Ignores the item and returns the player's profile country.
		/// </summary>
		private string GetItemCountryCode(string itemId) {
			return Game.PlayerManager.Player.Profile.Country;
		}

		/// <summary>
		/// Returns null while the store manager has not been created.
		/// </summary>
		private Item GetItem(string itemId) {
			if (inAppPurchaseManager == null) {
				return null;
			}
			return inAppPurchaseManager.GetItem(itemId);
		}
	}
}
