using System.Linq;
using Assets.Code.Model;
using Assets.Code.View.Elements.Items;
using Tests.Content;
using Xunit;

namespace Tests.Managers
{
    public class OfferPackTests
    {
        /// <summary>
        /// Logs in and waits until a best pack is known. Sessions given the same preferences folder
        /// share what the device saves.
        /// </summary>
        private static GameSession LoggedIn(string preferencesFolder = null)
        {
            var session = new GameSession(preferencesFolder: preferencesFolder);
            session.LoadBundledContent();
            session.Login(session.LoginReply());
            session.RunFramesUntil(() => session.Game.OfferPackManager.BestOfferPack != null);
            return session;
        }

        [Fact]
        public void TheBestOfferPackIsShownOnceAndTheOffersChangeWhenTheServerSaysSo()
        {
            using (GameSession session = LoggedIn())
            {
                var offers = session.Game.OfferPackManager;
                // offer_gold's bundle is worth x3, offer_starter's x2.
                Assert.Equal("offer_gold", offers.BestOfferPack.Id);
                Assert.False(offers.OfferPackShown);
                // Set here, so the assertion at the end shows that the change of best pack reset
                // it.
                offers.OfferPackShown = true;
                int changes = 0;
                offers.offersChanged += () => changes++;

                // Bought, offer_gold is offered no more: the server pushes the offers left.
                bool bought = false;
                session.Game.ShopManager.Buy(new OfferPackShopItemModel(offers.BestOfferPack), reward => bought = true, () => { }, enter => { });
                // The reward callback and the pushed offers come separately, so the test waits for
                // both.
                session.RunFramesUntil(() => bought && changes > 0);

                Assert.Equal(new[] { "offer_starter" }, offers.Offers.Select(o => o.Id));
                Assert.Equal("offer_starter", offers.BestOfferPack.Id);
                // Another pack is the best: it is to be shown too.
                Assert.False(offers.OfferPackShown);
            }
        }

        [Fact]
        public void OffersAreNewUntilThePlayerEntersTheShopAndTheDeviceKeepsThemSeen()
        {
            // A folder of its own. What the first session saves is all the second one can read.
            string preferences = GameSession.NewPreferencesFolder();
            using (GameSession session = LoggedIn(preferences))
            {
                LocalShopOffersModel local = session.Game.LocalShopOffersManager.Model;
                Assert.Equal(new[] { "offer_starter", "offer_gold" }, local.NewItemsIds);
                Assert.True(session.Game.OfferPackManager.HasNewBundle);

                int updates = 0;
                local.update += () => updates++;
                // Clearing the flag marks every offer seen and raises update exactly once.
                session.Game.OfferPackManager.HasNewBundle = false;

                Assert.Empty(local.NewItemsIds);
                Assert.Equal(1, updates);
                Assert.False(session.Game.OfferPackManager.HasNewBundle);
            }
            using (GameSession session = LoggedIn(preferences))
            {
                // A fresh session with the same folder still sees no new offers.
                Assert.Empty(session.Game.LocalShopOffersManager.Model.NewItemsIds);
                Assert.False(session.Game.OfferPackManager.HasNewBundle);
            }
            System.IO.Directory.Delete(preferences, true);
        }
    }
}
