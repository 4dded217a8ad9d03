using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code;
using Assets.Code.Managers.Network;
using Assets.Code.Model.Proto;
using Xunit;

namespace Tests.Protocol
{
    /// <summary>The game's connection talking to the game server stand-in over loopback, on free loopback ports.</summary>
    public class ConnectionTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test and calls Dispose after it, so every test has a
        /// session of its own.
        /// </summary>
        private readonly Tests.Content.GameSession session = new Tests.Content.GameSession();
        private readonly Game game;

        public ConnectionTests()
        {
            game = session.Game;
        }

        public void Dispose()
        {
            session.Dispose();
        }

        [Fact]
        public void EachRequestInFlightGetsItsOwnReply()
        {
            InviteToClanReply invited = null;
            // Player 2 is invited first, so the later check for 2 reports ALREADY_INVITED.
            game.ConnectionManager.SendDataAndRegister<InviteToClanRequest, InviteToClanReply>(new InviteToClanRequest { invitedPlayerId = 2 }, reply => invited = reply);
            session.RunFramesUntil(() => invited != null);

            CanInvitePlayerReply two = null, three = null;
            game.ConnectionManager.SendDataAndRegister<CanInvitePlayerRequest, CanInvitePlayerReply>(new CanInvitePlayerRequest { invitedPlayerId = 2 }, reply => two = reply);
            // Two requests of the same type are in flight at once. Each reply must reach its own
            // request's handler, not just the first one registered for the type.
            game.ConnectionManager.SendDataAndRegister<CanInvitePlayerRequest, CanInvitePlayerReply>(new CanInvitePlayerRequest { invitedPlayerId = 3 }, reply => three = reply);
            session.RunFramesUntil(() => two != null && three != null);

            Assert.Equal(CanInvitePlayerReply.Status.ALREADY_INVITED, two.status);
            Assert.Equal(CanInvitePlayerReply.Status.OK, three.status);
        }

        [Fact]
        public void AsynchronousRepliesGoToTheirHandlersInTheOrderSent()
        {
            var replies = new List<(string handler, InAppPurchaseInitReply reply)>();
            // One known pack and one unknown. The unknown one's reply has result false.
            game.ConnectionManager.SendDataAndRegisterForAsynchronousReply<InAppPurchaseInitRequest, InAppPurchaseInitReply>(new InAppPurchaseInitRequest { itemId = "gems_small" }, reply => replies.Add(("first", reply)));
            game.ConnectionManager.SendDataAndRegisterForAsynchronousReply<InAppPurchaseInitRequest, InAppPurchaseInitReply>(new InAppPurchaseInitRequest { itemId = "no_such_pack" }, reply => replies.Add(("second", reply)));
            session.RunFramesUntil(() => replies.Count == 2);

            // Replies reach their handlers in the order the requests were sent.
            Assert.Equal(new[] { ("first", "gems_small", true), ("second", "no_such_pack", false) }, replies.Select(r => (r.handler, r.reply.itemId, r.reply.result)));
        }

        [Fact]
        public void PushedMessagesReachTheirHandlerOnceThePlayerIsInitialized()
        {
            var completed = new List<InAppPurchaseCompletedMessage>();
            // The handler is held back until the player is initialized.
            ResponseListener<InAppPurchaseCompletedMessage>.ResponseAfterPlayerInit(completed.Add, game.PlayerManager, game.ConnectionManager);

            int verified = 0;
            // The same receipt is verified twice. The second one is a duplicate.
            for (int i = 0; i < 2; i++)
            {
                game.ConnectionManager.SendDataAndRegister<InAppPurchaseVerifyReceiptRequest, InAppPurchaseVerifyReceiptReply>(
                    new InAppPurchaseVerifyReceiptRequest { itemId = "gems_small", transactionId = "store-tx-1", receipt = "receipt" }, reply => verified++);
            }
            session.RunFramesUntil(() => verified == 2);
            // The completed messages have arrived but are held, since no player is initialized
            // yet.
            Assert.Empty(completed);

            session.LoadBundledContent();
            session.Login(session.LoginReply());
            // Both held messages are delivered during Login, in the order they came.
            Assert.Equal(new[] { InAppPurchaseCompletedMessage.Result.SUCCESS, InAppPurchaseCompletedMessage.Result.DUPLICATED_RECEIPT }, completed.Select(m => m.result));
            Assert.All(completed, m => Assert.Equal("gems_small", m.itemId));
        }
    }
}
