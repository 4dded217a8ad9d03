// Stand-in for the game server: the in-app purchase requests. Sells the in-app packs of the content (its inAppTable);
// a verified receipt completes the purchase with a pushed message giving the pack's reward, and a store transaction
// counts once.
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Proto;

namespace GameServer
{
    public class Payments
    {
        private readonly Dictionary<string, string> rewardIds;
        private readonly HashSet<string> completedTransactionIds = new HashSet<string>();

        public Payments(Server server, Content content)
        {
            rewardIds = content.Decode().inAppTable.ToDictionary(pack => pack.id, pack => pack.rewardId);
            server.Handle<InAppPurchaseInitRequest>((session, request) => new InAppPurchaseInitReply
            {
                result = rewardIds.ContainsKey(request.itemId),
                itemId = request.itemId,
                txId = Guid.NewGuid().ToString("N")
            });
            server.Handle<InAppPurchaseVerifyReceiptRequest>((session, request) =>
            {
                session.Push(new InAppPurchaseCompletedMessage
                {
                    result = completedTransactionIds.Add(request.transactionId) ? InAppPurchaseCompletedMessage.Result.SUCCESS : InAppPurchaseCompletedMessage.Result.DUPLICATED_RECEIPT,
                    itemId = request.itemId,
                    reward = new RewardInfo { rewardId = rewardIds.GetValueOrDefault(request.itemId, "") }
                });
                return new InAppPurchaseVerifyReceiptReply();
            });
        }
    }
}
