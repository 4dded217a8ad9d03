using System.Linq;
using Assets.Code.Managers;
using Assets.Code.Managers.InAppPurchase;
using Assets.Code.Model.Reward;
using Dallato;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Tests.Content
{
    public class PaymentTests
    {
        private static GameSession LoggedIn()
        {
            var session = new GameSession();
            new GameObject("Root").AddComponent<Root>();
            session.LoadBundledContent();
            session.Login(session.LoginReply());
            return session;
        }

        [Fact]
        public void TheStoreInitializesWithTheContentsPacksForItsStoreAndAnUnpaidPurchaseFails()
        {
            using (var session = LoggedIn())
            {
                PaymentManager payments = session.Game.PaymentManager;
                session.RunFramesUntil(() => payments.IsInitialized);
                // The packs the content lists for this machine's store.
                var packIds = new[] { "booster_pack", "gems_large", "gems_small", "gems_unused" };
                // Count plus membership checks the packs match exactly, in any order.
                Assert.Equal(packIds.Length, payments.InAppPurchasePacks.Count);
                Assert.All(packIds, id => Assert.Contains(payments.GetInAppPurchasePack(id), payments.InAppPurchasePacks));
                // The store was given the packs but the one whose id says it is unused.
                var store = session.Game.GetComponent<InAppPurchaseManager>();
                // gems_unused is listed by the content but never handed to the store.
                Assert.Equal(new[] { true, true, true, false }, packIds.Select(id => store.GetItem(id) != null));

                bool initialized = false, ok = false, failed = false;
                payments.purchaseInitialized += purchase => initialized = true;
                // No payment is queued for the test store, so this purchase is not paid and must
                // not reach the ok callback.
                payments.BuyItem("gems_small", () => ok = true, () => failed = true);

                session.RunFramesUntil(() => failed || ok);

                // purchaseInitialized fires even when the purchase then fails.
                Assert.True(initialized, "the server answered the init request");
                Assert.False(ok);
            }
        }

        [Fact]
        public void APaidPurchaseIsVerifiedAndItsRewardHandedOnBeforeTheOkCallback()
        {
            using (var session = LoggedIn())
            {
                PaymentManager payments = session.Game.PaymentManager;
                session.RunFramesUntil(() => payments.IsInitialized);
                InAppPurchaseRewardModel reward = null;
                bool ok = false, failed = false;
                // The reward listener runs before the ok callback, so reward is set by the time ok
                // is true.
                payments.inAppPurchaseRewardReceived.Add(r => reward = r);

                // Must come before BuyItem so the purchase it starts is the paid one.
                UnityPurchasing.PayNextPurchaseForTest();
                payments.BuyItem("gems_small", () => ok = true, () => failed = true);
                session.RunFramesUntil(() => failed || ok);

                Assert.True(ok);
                Assert.Equal(("gems_small", "reward_gems"), (reward.ItemTranslationId, reward.Reward.Reward.Id));
            }
        }

        [Fact]
        public void BuyingBeforeTheStoreIsInitializedFailsAtOnce()
        {
            using (var session = LoggedIn())
            {
                bool failed = false;

                // IsInitialized is not waited for and no frame runs, so the failure callback must
                // run inside BuyItem.
                session.Game.PaymentManager.BuyItem("gems_small", () => { }, () => failed = true);

                Assert.True(failed);
            }
        }
    }
}
