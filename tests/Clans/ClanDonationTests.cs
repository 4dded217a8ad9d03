using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Managers;
using Assets.Code.Model.Clans;
using Assets.Code.Model.Events.ClanEvents;
using Assets.Code.Model.Messages;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.Sockets;
using Tests.Content;
using UnityEngine;
using Xunit;

namespace Tests.Clans
{
    /// <summary>
    /// Card requests on the clan's wall and the donations to them. The player joins Open Waters, whose wall
    /// (Data/clans.json) has Marta's welcome and Jonas's request for pike cards (1 of 5 given); Jonas has pike and carp
    /// cards of his own, the player those of the player's data; the player's league (bronze) allows 5 common and 2 rare
    /// cards a request. The clan cup runs, with a goal of lure donations.
    /// </summary>
    public class ClanDonationTests
    {
        private const int Jonas = 2002;

        [Fact]
        public void ThePlayerGivesACardToAMembersRequestAndGetsTheCardsAskedForWithTheSummaryOnceTheRequestIsFilled()
        {
            using (GameSession session = ClanGame.Start())
            {
                ClanManager clans = session.Game.ClanManager;
                BackpackModel backpack = session.Game.PlayerManager.Player.Backpack;
                ClanGame.Join(session);
                Assert.Equal("Welcome to Open Waters!", clans.MyClanModel.Wall[0].Text);
                var jonasRequest = Assert.IsType<ClanCardRequestWallMessage>(clans.MyClanModel.Wall[1]);
                Assert.Equal(("Jonas", "pike_lure", 1, 5), (jonasRequest.Author.Name, jonasRequest.Lure.Id, jonasRequest.Received, jonasRequest.Requested));

                LureModel pike = backpack.GetLure("pike_lure");
                int pikeCards = pike.Amount;
                Assert.Equal(DonateCardReply.Status.OK, Donate(session, clans, jonasRequest));
                Assert.Equal(pikeCards - 1, pike.Amount);
                Assert.Equal(2, jonasRequest.Received);
                // The card given counts for the clan event's lure donation goal.
                ClanGame.Run(session, session.Game.ClanEventManager.Refresh);
                ClanEventGoalModel donations = session.Game.ClanEventManager.MainEvent.Intervals.Single().Goals.Single(g => g.Id == "goal_donate");
                Assert.Equal(1, donations.PlayerContributions);

                LureModel carp = backpack.GetLure("carp_lure");
                int carpCards = carp.Amount;
                ClanGame.Run(session, done => clans.RequestCards(carp, done));
                var myRequest = Assert.IsType<ClanCardRequestWallMessage>(clans.MyClanModel.Wall.Last());
                Assert.Equal(("carp_lure", 0, 2, true), (myRequest.Lure.Id, myRequest.Received, myRequest.Requested, myRequest.IsMine));

                ClanDonationsFinishedMessage summary = null;
                session.Game.ConnectionManager.Register<ClanDonationsFinishedMessage>(message => summary = message);
                ConnectionManager jonas = LogIn(session, Jonas);
                DonateAs(session, jonas, myRequest.Id);
                Assert.Null(summary);
                DonateAs(session, jonas, myRequest.Id);
                session.RunFramesUntil(() => summary != null);
                Assert.Equal(carpCards + 2, carp.Amount);
                Assert.True(myRequest.IsFilled);
            }
        }

        private static DonateCardReply.Status Donate(GameSession session, ClanManager clans, ClanCardRequestWallMessage request)
        {
            DonateCardReply.Status? status = null;
            clans.Donate(request, s => status = s);
            session.RunFramesUntil(() => status != null);
            return status.Value;
        }

        private static ConnectionManager LogIn(GameSession session, int playerId)
        {
            var connection = new GameObject("Player " + playerId).AddComponent<ConnectionManager>();
            ClanGame.LogIn(session, connection, playerId);
            return connection;
        }

        private static DonateCardReply.Status DonateAs(GameSession session, ConnectionManager connection, long requestId)
        {
            DonateCardReply reply = null;
            connection.SendDataAndRegister<DonateCardRequest, DonateCardReply>(new DonateCardRequest { requestId = requestId }, r => reply = r);
            session.RunFramesUntil(() => reply != null);
            return reply.status;
        }
    }
}
