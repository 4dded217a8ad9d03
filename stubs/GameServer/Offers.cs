// Stand-in for the game server: the offer packs offered to the player. Data/offers.json names those offered at the
// start. An offer pack the player buys in the shop is offered no more, and the server tells the player the offers left.
using Assets.Code.Model.Proto;

namespace GameServer
{
    public class Offers
    {
        private readonly OfferPacksMessage offers = Content.ReadData<OfferPacksMessage>("offers.json");

        public Offers(Server server, Shop shop)
        {
            server.Handle<OfferPacksRequest>((session, request) => Message());
            shop.bought += (session, itemId) =>
            {
                if (offers.offerPackIds.Remove(itemId))
                {
                    session.Push(Message());
                }
            };
        }

        private OfferPacksMessage Message()
        {
            var message = new OfferPacksMessage();
            message.offerPackIds.AddRange(offers.offerPackIds);
            return message;
        }
    }
}
