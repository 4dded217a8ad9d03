// Stand-in for the Unity engine (Unity IAP: UnityPurchasing): a BILLING STAND-IN THAT ANSWERS UNPAID.
// Initialization succeeds, on the next frame, with the products asked for (no localized price). Every purchase fails
// on the next frame with PurchaseFailureReason.PaymentDeclined (ProductUnavailable for an id not registered). No
// setting, date or start makes it pay: only a test's own call to the internal PayNextPurchaseForTest, which only the
// test assembly can see, lets the one next purchase through.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;

[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        private static bool payNextPurchase;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var controller = new StandInStoreController(listener, builder.products.Select(d => new Product(d)));
            Engine.Post(() => listener.OnInitialized(controller, controller));
        }

        /// <summary>For tests only: the next purchase is paid instead of declined.</summary>
        internal static void PayNextPurchaseForTest()
        {
            payNextPurchase = true;
        }

        private static bool TakePayment()
        {
            bool paid = payNextPurchase;
            payNextPurchase = false;
            return paid;
        }

        private class StandInStoreController : IStoreController, IExtensionProvider
        {
            private readonly IStoreListener listener;

            public StandInStoreController(IStoreListener listener, IEnumerable<Product> products)
            {
                this.listener = listener;
                this.products = new ProductCollection(products);
            }

            public ProductCollection products { get; }

            public void InitiatePurchase(string productId, string payload)
            {
                Product product = products.WithID(productId);
                if (product == null)
                {
                    var unknown = new Product(new ProductDefinition(productId));
                    Engine.Post(() => listener.OnPurchaseFailed(unknown, PurchaseFailureReason.ProductUnavailable));
                }
                else if (TakePayment())
                {
                    product.transactionID = Guid.NewGuid().ToString("N");
                    product.receipt = JsonSerializer.Serialize(new Dictionary<string, string>
                    {
                        { "Store", "StandIn" }, { "TransactionID", product.transactionID }, { "Payload", payload }
                    });
                    Engine.Post(() => listener.ProcessPurchase(new PurchaseEventArgs(product)));
                }
                else
                {
                    Engine.Post(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined));
                }
            }

            /// <summary>Nothing is held for confirmation: the stand-in keeps no purchases.</summary>
            public void ConfirmPendingPurchase(Product product)
            {
            }
        }
    }
}
