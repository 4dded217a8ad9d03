using System;
using Assets.Code;
using Assets.Code.Managers.InAppPurchase;
using Assets.Code.Managers.InAppPurchase.Enums;
using Assets.Code.Managers.InAppPurchase.Models;
using Assets.Code.Managers.InAppPurchase.Unity;
using Assets.Code.Purchasing;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Tests.Payments
{
    /// <summary>
    /// The in-app purchase manager as PaymentManager creates and initializes it, over the billing stand-in.
    /// </summary>
    public class InAppPurchaseManagerTests
    {
        /// <summary>
        /// The manager lives on its own GameObject, which is destroyed even when the test fails.
        /// This way no manager is left for the next test.
        /// </summary>
        private static void WithManager(Action<InAppPurchaseManager> test)
        {
            var gameObject = new GameObject("payments");
            try
            {
                test(UnityInAppPurchaseManagerFactory.CreateInAppPurchaseManager(gameObject, Config.GooglePlayPublicKey));
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(gameObject);
            }
        }

        private static void Initialize(InAppPurchaseManager manager)
        {
            manager.InitializeWithItemIds(new[] { "pack_small" }, new BRARIMEXPurchasingModule(), StandardPurchasingModule.Instance());
            // One frame lets initialization complete before buying.
            Engine.Frame(0.02f);
        }

        [Fact]
        public void APaidPurchaseIsHandedOnWithItsTransactionAndAReceiptCarryingThePayload()
        {
            WithManager(manager =>
            {
                Purchase bought = null;
                manager.itemBought += purchase => bought = purchase;
                Initialize(manager);

                // Makes the next purchase succeed, so BuyItem ends in itemBought.
                UnityPurchasing.PayNextPurchaseForTest();
                manager.BuyItem("pack_small", "tx-3");
                Engine.Frame(0.02f);

                Assert.Equal("pack_small", bought.ItemId);
                Assert.False(string.IsNullOrEmpty(bought.TransactionId));
                // The manager's item keeps the same transaction id as the purchase handed on.
                Assert.Equal(bought.TransactionId, manager.GetItem("pack_small").TransactionId);
                // The payload given to BuyItem is carried inside the purchase's payload.
                Assert.Contains("tx-3", bought.Payload);
            });
        }
    }
}
