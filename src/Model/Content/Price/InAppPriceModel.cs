/*
 * Resolves an in-app purchase's store item through PaymentManager and exposes its localized price.
 * When the item is missing, it retries when the manager fires its initialized event and signals an
 * update once the item appears.
 */
using Assets.Code.Managers;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;

namespace Assets.Code.Model.Content.Price {
    public class InAppPriceModel : BaseUpdatableModel {
        private PaymentManager paymentManager;
        private InAppPurchaseContentItemModel item;

        public InAppPriceModel(PaymentManager paymentManager, string id) : this(paymentManager) {
            this.id = id;
            TryGetItem();
        }

        /// <summary>
        /// Picks the price entry whose store matches the manager's current store; with no match the
        /// id stays empty and no lookup or event subscription happens.
        /// </summary>
        public InAppPriceModel(PaymentManager paymentManager, InAppPurchasePriceMsg msg) : this(paymentManager) {
            var match = msg.prices.Find(p => p.store.ToContentModel() == paymentManager.Store);

            if (match != null) {
                id = match.id;
                TryGetItem();
            }
        }

        private InAppPriceModel(PaymentManager paymentManger) {
            this.paymentManager = paymentManger;
        }

        private string id = "";
        public string Id {
            get {
                return id;
            }
        }

        /// <summary>
        /// Each read retries the lookup, so a caller sees "?" until the manager can supply the
        /// item.
        /// </summary>
        public string LocalizedPrice {
            get {
                TryGetPrice();
                if (item == null) return "?";
                return item.LocalizedPrice;
            }
        }

        private void TryGetItem() {
            item = paymentManager.GetPrice(id);
            if (item == null) {
                paymentManager.initialized += TryGetPrice;
            }
        }

        /// <summary>
        /// Does nothing once an item is cached, so repeated event calls signal at most one update.
        /// </summary>
        private void TryGetPrice() {
            if (item == null) {
                item = paymentManager.GetPrice(id);
                if(item != null){
                    SignalUpdate();
                }
            }
        }
    }
}
