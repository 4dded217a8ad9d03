using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Managers;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Clans;
using Assets.Code.Model.Content;
using Assets.Code.Model.Proto;
using Assets.Code.Sockets;
using Tests.Content;
using UnityEngine;
using Xunit;

namespace Tests.Clans
{
    /// <summary>
    /// Applicant is the player id the second connection logs in with.
    /// </summary>
    public class ClanManagerTests
    {
        private const int Applicant = 3001;

        [Fact]
        public void AClanIsCreatedFoundAppliedToItsMemberPromotedDemotedAndDiscardedAndItsLeaderLeaves()
        {
            using (GameSession session = ClanGame.Start())
            {
                ClanManager clans = session.Game.ClanManager;
                ContentModel content = session.Game.content;

                CreateClanReply.Status? created = null;
                clans.CreateClan("Pike Hunters", "Big ones only", content.GetClanAvatar(2), content.GetCountry(49), TypeOfClan.OnRequest, 0, s => created = s);
                session.RunFramesUntil(() => created != null);
                Assert.Equal(CreateClanReply.Status.OK, created);
                // The avatar id 2 and country id 49 passed to CreateClan must come back in the
                // clan's model.
                Assert.Equal(("Pike Hunters", RoleInClan.Leader, 2, 49), (clans.MyClanModel.Name, clans.MyClanModel.Me.Role, clans.MyClanModel.Avatar.Id, clans.MyClanModel.Country.Id));

                List<ClanModel> found = null;
                // A lower-case partial name ("pike h") must still find "Pike Hunters".
                clans.SearchClans(new SearchClanRequestModel { Name = "pike h" }, result => found = result);
                session.RunFramesUntil(() => found != null);
                ClanModel pikeHunters = Assert.Single(found);

                // Another player finds the clan too and applies.
                var applicant = new GameObject("Applicant").AddComponent<ConnectionManager>();
                ClanGame.LogIn(session, applicant, Applicant);
                ApplyToClanReply applied = null;
                applicant.SendDataAndRegister<ApplyToClanRequest, ApplyToClanReply>(new ApplyToClanRequest { clanId = pikeHunters.Id }, r => applied = r);
                session.RunFramesUntil(() => applied != null);
                Assert.Equal(ApplyToClanResult.Ok, applied.result);

                ClanModel myClan = clans.MyClanModel;
                int updates = 0;
                // The handler is subscribed before the refresh, so every update from here on is
                // counted.
                myClan.update += () => updates++;
                // The application came in through another connection. This manager sees it only
                // after a refresh.
                ClanGame.Run(session, clans.Refresh);
                ClanApplicationModel application = Assert.Single(myClan.Applications);
                Assert.Equal(Applicant, application.Player.Id);

                ClanGame.Run(session, done => clans.ReplyToApplication(application, true, done));
                // Accepting updates the held model in place. References and update handlers on
                // myClan stay valid.
                Assert.Same(myClan, clans.MyClanModel);
                Assert.Empty(myClan.Applications);
                Assert.Equal(RoleInClan.Member, RoleOf(myClan, Applicant));

                // ChangeRole takes no callback, so the test waits for the member's role itself.
                // One step up from Member is expected to be CoLeader.
                clans.ChangeRole(Applicant, ClanModelHelper.GetHigherRole(RoleInClan.Member));
                session.RunFramesUntil(() => RoleOf(myClan, Applicant) == RoleInClan.CoLeader);
                clans.ChangeRole(Applicant, ClanModelHelper.GetLowerRole(RoleInClan.CoLeader));
                session.RunFramesUntil(() => RoleOf(myClan, Applicant) == RoleInClan.Member);
                clans.Discard(Applicant);
                session.RunFramesUntil(() => myClan.Members.Count == 1);
                // One update is expected from each of the refresh, accept, promote, demote and
                // discard steps. More updates are allowed.
                Assert.True(updates >= 5);

                ClanGame.Run(session, clans.LeaveClan);
                Assert.Null(clans.MyClanModel);
                // The last member gone, the clan is no more.
                ClanModel left = null;
                clans.GetClanInfo(pikeHunters.Id, c => left = c, null);
                session.RunFramesUntil(() => left != null);
                // For a clan that no longer exists, the callback still runs, with a model whose
                // Name is null.
                Assert.Null(left.Name);
            }
        }

        [Fact]
        public void AnApplicationJoinsAnOpenClanWaitsForOneOnRequestAndIsRefusedByAClosedOneAMissingOneOrWhenInAClan()
        {
            using (GameSession session = ClanGame.Start())
            {
                ClanManager clans = session.Game.ClanManager;
                var results = new List<ApplyToClanResult>();
                // In order: 3 is closed, 99 missing, 2 takes requests (a pending application), 2
                // again is a repeat, 1 is open and joins at once, and 2 after that finds the
                // player in a clan.
                foreach (long clanId in new long[] { 3, 99, 2, 2, 1, 2 })
                {
                    int before = results.Count;
                    clans.ApplyToClan(clanId, results.Add);
                    // Each application waits for its answer before the next goes out, so results
                    // line up with the ids.
                    session.RunFramesUntil(() => results.Count == before + 1);
                }

                Assert.Equal(new[]
                {
                    ApplyToClanResult.ErrorClanClosed, ApplyToClanResult.ErrorClanDoesntExist, ApplyToClanResult.Ok,
                    ApplyToClanResult.ErrorAlreadyApplied, ApplyToClanResult.Joined, ApplyToClanResult.ErrorAlreadyInClan
                }, results);
                // MyClanModel reflects the joined clan only after a refresh.
                ClanGame.Run(session, clans.Refresh);
                Assert.Equal(("Open Waters", RoleInClan.Member), (clans.MyClanModel.Name, clans.MyClanModel.Me.Role));
            }
        }

        [Fact]
        public void ClanInfoAndTheClanRankingLoadIntoTheirModels()
        {
            using (GameSession session = ClanGame.Start())
            {
                ClanManager clans = session.Game.ClanManager;

                ClanModel openWaters = null;
                clans.GetClanInfo(1, c => openWaters = c, null);
                session.RunFramesUntil(() => openWaters != null);
                Assert.Equal(("Open Waters", TypeOfClan.Open, "clan_wood", 1, 49), (openWaters.Name, openWaters.Type, openWaters.League.Id, openWaters.Avatar.Id, openWaters.Country.Id));
                Assert.Equal(new[] { ("Marta", RoleInClan.Leader), ("Jonas", RoleInClan.Member) }, openWaters.Members.Select(m => (m.Profile.Name, m.Role)));
                // Me is null because the player is not a member of Open Waters.
                Assert.Null(openWaters.Me);

                ClanRankingModel ranking = null;
                clans.GetClanRanking(r => ranking = r);
                session.RunFramesUntil(() => ranking != null);
                Assert.Equal(new[] { ("Deep Pike", "clan_iron"), ("Open Waters", "clan_wood"), ("Silent Lake", "clan_wood") }, ranking.Clans.Select(c => (c.Name, c.League.Id)));
                Assert.Null(ranking.MyClan);

                ClanGame.Join(session);
                ranking = null;
                clans.GetClanRanking(r => ranking = r);
                session.RunFramesUntil(() => ranking != null);
                // Open Waters is second, after Deep Pike in the ranking above.
                Assert.Equal(("Open Waters", 2), (ranking.MyClan.Name, ranking.MyClanPlace));
            }
        }

        [Fact]
        public void BoardMessagesAreKeptAndDeletedOnlyByTheirAuthorOrAHigherRankAndAFullChestOpensOncePerMember()
        {
            using (GameSession session = ClanGame.Start())
            {
                ClanManager clans = session.Game.ClanManager;
                ClanGame.Join(session);

                ClanBoardMessageModel draft = clans.CreateBoardMessage();
                draft.Update("Pike at dawn?");
                bool? sent = null;
                clans.SendBoardMessage(draft, ok => sent = ok);
                session.RunFramesUntil(() => sent != null);
                // After sending, the draft leaves the writing state, and that same object is
                // placed on the board.
                Assert.Equal((true, false), (sent.Value, draft.IsDuringWritting));
                Assert.Contains(draft, clans.MyClanModel.Board);

                // The clan's leader writes too; a member may not delete the leader's message, only their own.
                var leader = new GameObject("Leader").AddComponent<ConnectionManager>();
                // 2001 is the clan's leader, who appears as Marta on the board.
                ClanGame.LogIn(session, leader, 2001);
                WriteClanBoardMessageReply written = null;
                leader.SendDataAndRegister<WriteClanBoardMessageRequest, WriteClanBoardMessageReply>(new WriteClanBoardMessageRequest { message = "Dawn it is" }, r => written = r);
                session.RunFramesUntil(() => written != null);
                ClanGame.Run(session, clans.Refresh);
                Assert.Equal(new[] { ("Player 1", "Pike at dawn?", RoleInClan.Member), ("Marta", "Dawn it is", RoleInClan.Leader) },
                    clans.MyClanModel.Board.Select(m => (m.Author.Name, m.Message, m.AuthorRole)));
                var deleted = new List<bool>();
                // ToList copies the board, since deleting changes it during the loop. Deletes run
                // one at a time so each answer matches its message.
                foreach (ClanBoardMessageModel message in clans.MyClanModel.Board.ToList())
                {
                    int before = deleted.Count;
                    clans.DeleteBoardMessage(message, deleted.Add);
                    session.RunFramesUntil(() => deleted.Count == before + 1);
                }
                // The player's own message is deleted. The leader's, of higher rank, is refused.
                Assert.Equal(new[] { true, false }, deleted);
                Assert.Equal("Dawn it is", Assert.Single(clans.MyClanModel.Board).Message);

                Assert.True(clans.MyClanModel.CanOpenChest);
                ClaimableRewardModel reward = null;
                clans.OpenChest(r => reward = r);
                session.RunFramesUntil(() => reward != null);
                Assert.Same(session.Game.content.GetReward("reward_booster"), reward.Reward);
                Assert.False(clans.MyClanModel.CanOpenChest);
                int rewards = 0;
                // A second opening must never call back, even after a full refresh round.
                clans.OpenChest(r => rewards++);
                ClanGame.Run(session, clans.Refresh);
                Assert.Equal(0, rewards);
            }
        }

        private static RoleInClan? RoleOf(ClanModel clan, int playerId)
        {
            return clan.Members.FirstOrDefault(m => m.Profile.Id == playerId)?.Role;
        }
    }
}
