using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Content.Price;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Proto.Content;
using Xunit;

namespace Tests.Managers
{
    /// <summary>Buying in the shop: the player's resources are checked first, then spent, and the item's reward given.</summary>
    public class ShopTests : LoggedInGame
    {
        /// <summary>A shop item of the content at its price there (stubs/GameServer/Data/content.json), as the shop window offers it.</summary>
        private class ContentShopItem : IShopItem
        {
            /// <summary>
            /// A single-price list, so the item costs exactly one resource.
            /// </summary>
            public ContentShopItem(string id, ResourceTypeEnumProto resource, int price)
            {
                Id = id;
                var prices = new Price();
                prices.prices.Add(new SinglePrice { resource = resource, price = price });
                Price = new PriceContentModel(prices);
            }

            public string Id { get; }

            public PriceContentModel Price { get; }

            /// <summary>
            /// Always buyable, so only the resource checks decide the outcome.
            /// </summary>
            public bool IsBuyable => true;
        }

        /// <summary>
        /// The id must match the item in the server's content. The price is 300 of the player's 500
        /// coins.
        /// </summary>
        private static readonly IShopItem SonarForCoins = new ContentShopItem("sonar_for_coins", ResourceTypeEnumProto.SOFT_CURRENCY, 300);

        /// <summary>
        /// 30 gems against the player's 20, so the local check refuses it.
        /// </summary>
        private static readonly IShopItem WoodBooster = new ContentShopItem("booster_wood_shop", ResourceTypeEnumProto.HARD_CURRENCY, 30);

        /// <summary>
        /// Whichever outcome came is set. The other two stay null or false.
        /// </summary>
        private (ClaimableRewardModel reward, bool failed, ShopEnterModel notEnough) Buy(IShopItem item)
        {
            ClaimableRewardModel reward = null;
            bool failed = false;
            ShopEnterModel notEnough = null;
            game.ShopManager.Buy(item, r => reward = r, () => failed = true, e => notEnough = e);
            session.RunFramesUntil(() => reward != null || failed || notEnough != null);
            return (reward, failed, notEnough);
        }

        [Fact]
        public void BuyingSpendsThePriceAndGivesTheReward()
        {
            var bought = Buy(SonarForCoins);

            Assert.Equal("reward_sonar", bought.reward.Reward.Id);
            // 500 - 300 = 200 coins, and the server's record holds the same amount.
            Assert.Equal(500 - 300, Resource(ResourceType.SOFT_CURRENCY));
            // The 4 sonars the player had, plus the 3 the reward gives.
            Assert.Equal(4 + 3, game.PlayerManager.Player.Backpack.GetBuff("sonar").Amount);
            Assert.Equal(200, server.Player.Data.resources.First(r => r.type == ResourceTypeEnumProto.SOFT_CURRENCY).amount);
        }

        [Fact]
        public void BuyingWithoutEnoughResourcesIsRefusedBeforeAskingTheServer()
        {
            ShopEnterModel notEnough = null;
            bool bought = false;
            // Both success and failure set bought, so any answer from the server would show.
            game.ShopManager.Buy(WoodBooster, r => bought = true, () => bought = true, e => notEnough = e);

            // The deficiency is reported at once, before any frame has run.
            Assert.Same(ShopEnterModel.FromResourceDeficiency.ToBuyShopItem, notEnough);
            RunFramesFor(0.3);
            Assert.False(bought);
            // Neither count moved: both the client and the server still hold 20 gems, not 20 - 30.
            Assert.Equal(20, Resource(ResourceType.HARD_CURRENCY));
            Assert.Equal(20, server.Player.Data.resources.First(r => r.type == ResourceTypeEnumProto.HARD_CURRENCY).amount);
        }

        [Fact]
        public void WhenTheServerFindsTooFewResourcesThePlayerLearnsTheAmountAndIsSentForMore()
        {
            // Only the server holds 100. The client still sees 500, so its own check passes and
            // the server refuses.
            server.Player.Data.resources.First(r => r.type == ResourceTypeEnumProto.SOFT_CURRENCY).amount = 100;

            var bought = Buy(SonarForCoins);

            Assert.Same(ShopEnterModel.FromResourceDeficiency.ToBuyShopItem, bought.notEnough);
            Assert.Null(bought.reward);
            // After the refusal, the client takes the server's amount of 100.
            Assert.Equal(100, Resource(ResourceType.SOFT_CURRENCY));
            Assert.Equal(4, game.PlayerManager.Player.Backpack.GetBuff("sonar").Amount);
        }

        [Fact]
        public void TheResourceCheckPaysWithTheDefaultPriceElseTheAlternativeElseNothing()
        {
            // Checked against 500 coins and 20 gems. The coin price is the default and the gem
            // price is the alternative.
            var price = new Price();
            price.prices.Add(new SinglePrice { resource = ResourceTypeEnumProto.SOFT_CURRENCY, price = 400 });
            price.prices.Add(new SinglePrice { resource = ResourceTypeEnumProto.HARD_CURRENCY, price = 15 });
            var paid = new List<SinglePriceContentModel>();

            // 400 ≤ 500 coins, so the default price is paid.
            game.ShopManager.CheckResources(new PriceContentModel(price), paid.Add, ShopEnterModel.FromResourceDeficiency.ToInstantOpenTimedBooster);
            price.prices[0].price = 600;
            // 600 > 500 coins but 15 ≤ 20 gems, so the alternative price is paid.
            game.ShopManager.CheckResources(new PriceContentModel(price), paid.Add, ShopEnterModel.FromResourceDeficiency.ToInstantOpenTimedBooster);
            price.prices[1].price = 25;
            // 600 > 500 and 25 > 20, so nothing is paid and nothing is added to paid.
            game.ShopManager.CheckResources(new PriceContentModel(price), paid.Add, ShopEnterModel.FromResourceDeficiency.ToInstantOpenTimedBooster);

            Assert.Equal(new[] { (ResourceType.SOFT_CURRENCY, 400), (ResourceType.HARD_CURRENCY, 15) }, paid.Select(p => (p.ResourceType, p.Price)));
        }
    }
}
