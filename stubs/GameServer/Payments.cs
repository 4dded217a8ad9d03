// Stand-in for the game server: the in-app purchase requests. Sells the items in Data/purchases.json; a
// verified receipt completes the purchase with a pushed message, and a store transaction counts once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Assets.Code.Model.Proto;

namespace GameServer
{
    public class Payments
    {
        private class Data
        {
            public List<string> itemIds { get; set; }
        }

        private readonly Data data = JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", "purchases.json")));
        private readonly HashSet<string> completedTransactionIds = new HashSet<string>();

        public Payments(Server server)
        {
            server.Handle<InAppPurchaseInitRequest>((session, request) => new InAppPurchaseInitReply
            {
                result = data.itemIds.Contains(request.itemId),
                itemId = request.itemId,
                txId = Guid.NewGuid().ToString("N")
            });
            server.Handle<InAppPurchaseVerifyReceiptRequest>((session, request) =>
            {
                session.Push(new InAppPurchaseCompletedMessage
                {
                    result = completedTransactionIds.Add(request.transactionId) ? InAppPurchaseCompletedMessage.Result.SUCCESS : InAppPurchaseCompletedMessage.Result.DUPLICATED_RECEIPT,
                    itemId = request.itemId,
                    reward = new RewardInfo()
                });
                return new InAppPurchaseVerifyReceiptReply();
            });
        }
    }
}
