// Stand-in for the game server: the shop. Sells the content's shop items, booster shop items, and the shop bundles and
// offer packs with an in-game price, for the price in the resource the client chose; the player pays from the kept
// resources and gets the item's reward.
using System;
using System.Linq;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Proto.Content;

namespace GameServer
{
    public class Shop
    {
        private readonly GameModelCoreMsg content;
        private readonly Rewards rewards;

        /// <summary>The session and the item, for each item bought.</summary>
        public event Action<Session, string> bought;

        public Shop(Server server, Content content, Rewards rewards)
        {
            this.content = content.Decode();
            this.rewards = rewards;
            server.Handle<BuyShopItemRequest>((session, request) => Buy(session, request));
        }

        private BuyShopItemReply Buy(Session session, BuyShopItemRequest request)
        {
            string rewardId;
            PriceModelMsg price;
            if (!Find(request.itemId, out rewardId, out price))
            {
                return new BuyShopItemReply { status = BuyShopItemReply.Status.UNKNOWN_ITEM };
            }
            SinglePriceModelMsg single = price.prices.FirstOrDefault(p => p.resource == request.resource);
            if (single == null)
            {
                return new BuyShopItemReply { status = BuyShopItemReply.Status.UNKNOWN_ITEM };
            }
            var update = new PlayerUpdate { backpack = new Backpack() };
            if (!rewards.Pay(single.resource, single.price, update))
            {
                update.resources.Add(new Resource { type = single.resource, amount = rewards.GetResource(single.resource) });
                return new BuyShopItemReply { status = BuyShopItemReply.Status.NOT_ENOUGH_RESOURCES, player = update };
            }
            var reply = new BuyShopItemReply { status = BuyShopItemReply.Status.OK, reward = rewards.Give(rewardId, update), player = update };
            bought?.Invoke(session, request.itemId);
            return reply;
        }

        private bool Find(string id, out string rewardId, out PriceModelMsg price)
        {
            ShopItemMsg item = content.shopItemTable.FirstOrDefault(i => i.id == id);
            BoosterShopItemMsg booster = content.boosterShopItemTable.FirstOrDefault(i => i.id == id);
            OfferPackMsg offer = content.offerPackTable.FirstOrDefault(o => o.id == id);
            ShopBundleMsg bundle = content.shopBundleTable.FirstOrDefault(b => b.id == (offer != null ? offer.bundleId : id));
            if (item != null)
            {
                rewardId = item.rewardId;
                price = item.price;
            }
            else if (booster != null)
            {
                rewardId = booster.rewardId;
                price = booster.price;
            }
            else if (bundle != null && bundle.inGamePrice != null)
            {
                rewardId = bundle.rewardId;
                price = bundle.inGamePrice;
            }
            else
            {
                rewardId = null;
                price = null;
            }
            return price != null;
        }
    }
}
