// Stand-in for the game server: the clan requests. Keeps the clans (at the start those of Data/clans.json) with
// their members, applications, board messages and chest, and the invitations sent. The largest clan and the chest
// (its reward) are the content's clan settings; Data/clans.json gives the points that fill the chest. A player is known by the
// login of the connection (Session.PlayerId). Ranks: a leader may do everything, a co-leader may accept
// applications and discard members (not the leader), a member may write on the board.
// The wall (at the start that of Data/clans.json): chat lines, likes, and card requests. A member may ask the clan for
// cards of a lure, as many as the content's league of the member allows for the lure's rarity, one request open at a
// time; another member gives one card at a time, keeping the last one. A card moves from the donor's lures to the
// requester's: the players of Data/clans.json have lures of their own there ("lures"), any other player has those of
// the player's data (Player). A filled request tells its requester (ClanDonationsFinishedMessage, pushed to the
// requester's connections) who gave the cards, with the requester's lure as it now is.
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.Clans;
using Assets.Code.Model.Messages;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Proto.Content;

namespace GameServer
{
    public class Clans
    {
        private class Data
        {
            public int chestPoints { get; set; }
            public List<Profile> players { get; set; } = new List<Profile>();
            public List<Clan> clans { get; set; } = new List<Clan>();
        }

        private class Profile
        {
            public int playerId { get; set; }
            public string name { get; set; }
            public string country { get; set; } = "";
            public int level { get; set; }
            public string leagueId { get; set; } = "";
            public Dictionary<string, int> lures { get; set; } = new Dictionary<string, int>();
        }

        private class Member
        {
            public int playerId { get; set; }
            public RoleInClan role { get; set; }
        }

        private class Clan
        {
            public int id { get; set; }
            public string name { get; set; }
            public string description { get; set; } = "";
            public int avatarId { get; set; }
            public int countryId { get; set; }
            public TypeOfClan type { get; set; }
            public int requiredTrophies { get; set; }
            public int prestigePoints { get; set; }
            public List<Member> members { get; set; } = new List<Member>();
            public int chestPoints { get; set; }
            public HashSet<int> chestOpenedBy { get; } = new HashSet<int>();
            public List<Application> applications { get; } = new List<Application>();
            public List<BoardMessage> board { get; } = new List<BoardMessage>();
            public List<WallMessage> wall { get; set; } = new List<WallMessage>();
        }

        /// <summary>How long an application waits for an answer; the client is sent what is left of it.</summary>
        private static readonly TimeSpan ApplicationLifetime = TimeSpan.FromDays(2);

        private class Application
        {
            public int id;
            public int playerId;
            public DateTime sent;
        }

        private class WallMessage
        {
            public long id { get; set; }
            public int authorId { get; set; }
            public string text { get; set; } = "";
            public string lureId { get; set; } = "";
            public int requested { get; set; }
            public int received { get; set; }
            public HashSet<int> likedBy { get; set; } = new HashSet<int>();

            public bool IsOpenRequest
            {
                get { return lureId != "" && received < requested; }
            }
        }

        private class BoardMessage
        {
            public int id;
            public int authorId;
            public string message;
            public DateTime written;
        }

        private readonly Data data = Content.ReadData<Data>("clans.json");
        private readonly HashSet<int> invitedPlayerIds = new HashSet<int>();

        /// <summary>Raised with the donor's id for each card given to a member's request.</summary>
        public event Action<int> donated;
        private readonly int maxMembers;
        private readonly ClanChestMsg chest;
        private readonly GameModelCoreMsg model;
        private readonly Server server;
        private readonly Player player;
        private readonly Rewards rewards;
        private int lastApplicationId;
        private int lastBoardMessageId;
        private long lastWallMessageId;

        public Clans(Server server, Content content, Player player, Rewards rewards)
        {
            this.server = server;
            this.player = player;
            this.rewards = rewards;
            model = content.Decode();
            lastWallMessageId = data.clans.SelectMany(c => c.wall).Select(m => m.id).DefaultIfEmpty(0).Max();
            maxMembers = model.clanSettingsTable[0].maxMembers;
            chest = model.clanChestTable[0];
            server.Handle<CanInvitePlayerRequest>((session, request) => new CanInvitePlayerReply
            {
                status = invitedPlayerIds.Contains(request.invitedPlayerId) ? CanInvitePlayerReply.Status.ALREADY_INVITED : CanInvitePlayerReply.Status.OK
            });
            server.Handle<InviteToClanRequest>((session, request) =>
            {
                invitedPlayerIds.Add(request.invitedPlayerId);
                return new InviteToClanReply { status = InviteToClanReply.Status.OK };
            });
            server.Handle<MyClanRequest>((session, request) => MyClan(session.PlayerId));
            server.Handle<CreateClanRequest>((session, request) => new CreateClanReply { status = Create(session.PlayerId, request) });
            server.Handle<EditClanRequest>((session, request) => Edit(session.PlayerId, request));
            server.Handle<SearchClanRequest>((session, request) => Search(request));
            server.Handle<ClanInfoRequest>((session, request) =>
            {
                Clan clan = data.clans.FirstOrDefault(c => c.id == request.clanId);
                return new ClanInfoReply { clan = clan == null ? null : Info(clan, true) };
            });
            server.Handle<ClanRankingRequest>((session, request) =>
            {
                var reply = new ClanRankingReply();
                reply.clans.AddRange(data.clans.OrderByDescending(c => c.prestigePoints).ThenBy(c => c.id).Select(c => Info(c, false)));
                return reply;
            });
            server.Handle<ApplyToClanRequest>((session, request) => new ApplyToClanReply { result = Apply(session.PlayerId, request.clanId) });
            server.Handle<ClanApplicationDecisionRequest>((session, request) => Decide(session.PlayerId, request));
            server.Handle<ChangeRoleInClanRequest>((session, request) => ChangeRole(session.PlayerId, request));
            server.Handle<DiscardFromClanRequest>((session, request) => Discard(session.PlayerId, request.playerId));
            server.Handle<LeaveClanRequest>((session, request) =>
            {
                Leave(session.PlayerId);
                return MyClan(session.PlayerId);
            });
            server.Handle<OpenClanChestRequest>((session, request) => new OpenClanChestReply { reward = OpenChest(session.PlayerId) });
            server.Handle<WriteClanBoardMessageRequest>((session, request) => new WriteClanBoardMessageReply { message = Write(session.PlayerId, request.message) });
            server.Handle<DeleteClanBoardMessageRequest>((session, request) => new DeleteClanBoardMessageReply { deleted = Delete(session.PlayerId, request.id) });
            server.Handle<WriteClanWallMessageRequest>((session, request) => WriteOnWall(session.PlayerId, request.text));
            server.Handle<LikeClanWallMessageRequest>((session, request) => Like(session.PlayerId, request.id));
            server.Handle<RequestClanCardsRequest>((session, request) => RequestCards(session.PlayerId, request.lureId));
            server.Handle<DonateCardRequest>((session, request) => Donate(session.PlayerId, request.requestId));
        }

        /// <summary>The clan the player is in, or null.</summary>
        public int? ClanOf(int playerId)
        {
            return Find(playerId)?.id;
        }

        /// <summary>A clan as lists show it (no members).</summary>
        public ClanInfo InfoOf(int clanId)
        {
            return Info(data.clans.First(c => c.id == clanId), false);
        }

        public IEnumerable<ClanInfo> AllClans()
        {
            return data.clans.Select(c => Info(c, false)).ToList();
        }

        /// <summary>The ids of the members of a clan.</summary>
        public IEnumerable<int> MembersOf(int clanId)
        {
            return data.clans.First(c => c.id == clanId).members.Select(m => m.playerId);
        }

        public PlayerProfile ProfileOf(int playerId)
        {
            Profile profile = data.players.FirstOrDefault(p => p.playerId == playerId);
            return new PlayerProfile
            {
                playerId = playerId,
                name = profile != null ? profile.name : "Player " + playerId,
                country = profile != null ? profile.country : "",
                level = profile != null ? profile.level : 1,
                leagueId = profile != null ? profile.leagueId : player.Data.profile.leagueId
            };
        }

        private Clan Find(int playerId)
        {
            return data.clans.FirstOrDefault(c => c.members.Any(m => m.playerId == playerId));
        }

        private static Member MemberOf(Clan clan, int playerId)
        {
            return clan?.members.FirstOrDefault(m => m.playerId == playerId);
        }

        private MyClanReply MyClan(int playerId)
        {
            var reply = new MyClanReply();
            Clan clan = Find(playerId);
            if (clan == null)
            {
                return reply;
            }
            reply.clan = Info(clan, true);
            reply.chestOpened = clan.chestOpenedBy.Contains(playerId);
            if (MemberOf(clan, playerId).role != RoleInClan.Member)
            {
                reply.applications.AddRange(clan.applications.Select(a => new ClanApplicationInfo
                {
                    id = a.id,
                    playerInfo = ProfileOf(a.playerId),
                    lifeTime = (int)(a.sent + ApplicationLifetime - DateTime.UtcNow).TotalSeconds
                }));
            }
            reply.board.AddRange(clan.board.Select(m => new ClanBoardMsg
            {
                id = m.id,
                author = ProfileOf(m.authorId),
                secondsSinceCreation = (int)(DateTime.UtcNow - m.written).TotalSeconds,
                message = m.message,
                authorRole = MemberOf(clan, m.authorId)?.role ?? RoleInClan.Member
            }));
            reply.wall.AddRange(clan.wall.Select(Wall));
            return reply;
        }

        private ClanWallMsg Wall(WallMessage message)
        {
            var msg = new ClanWallMsg
            {
                id = message.id,
                author = ProfileOf(message.authorId),
                text = message.text,
                lureId = message.lureId,
                requested = message.requested,
                received = message.received
            };
            msg.likedBy.AddRange(message.likedBy);
            return msg;
        }

        private ClanInfo Info(Clan clan, bool withMembers)
        {
            var info = new ClanInfo
            {
                id = clan.id,
                name = clan.name,
                description = clan.description,
                avatarId = clan.avatarId,
                countryId = clan.countryId,
                type = clan.type,
                requiredTrophies = clan.requiredTrophies,
                prestigePoints = clan.prestigePoints,
                membersCount = clan.members.Count,
                chestPoints = clan.chestPoints,
                chestPointsRequired = data.chestPoints
            };
            if (withMembers)
            {
                info.members.AddRange(clan.members.Select(m => new ClanMemberInfo { profile = ProfileOf(m.playerId), role = m.role }));
            }
            return info;
        }

        private CreateClanReply.Status Create(int playerId, CreateClanRequest request)
        {
            if (Find(playerId) != null)
            {
                return CreateClanReply.Status.ALREADY_IN_CLAN;
            }
            if (data.clans.Any(c => string.Equals(c.name, request.name, StringComparison.OrdinalIgnoreCase)))
            {
                return CreateClanReply.Status.NAME_TAKEN;
            }
            data.clans.Add(new Clan
            {
                id = data.clans.Select(c => c.id).DefaultIfEmpty(0).Max() + 1,
                name = request.name,
                description = request.description,
                avatarId = request.avatarId,
                countryId = request.countryId,
                type = request.type,
                requiredTrophies = request.requiredTrophies,
                members = { new Member { playerId = playerId, role = RoleInClan.Leader } }
            });
            WithdrawApplications(playerId);
            return CreateClanReply.Status.OK;
        }

        private MyClanReply Edit(int playerId, EditClanRequest request)
        {
            Clan clan = Find(playerId);
            if (clan != null && MemberOf(clan, playerId).role != RoleInClan.Member)
            {
                clan.description = request.description;
                clan.avatarId = request.avatarId;
                clan.countryId = request.countryId;
                clan.type = request.type;
                clan.requiredTrophies = request.requiredTrophies;
            }
            return MyClan(playerId);
        }

        private SearchClanReply Search(SearchClanRequest request)
        {
            var reply = new SearchClanReply();
            reply.clans.AddRange(data.clans
                .Where(c => c.name.IndexOf(request.name ?? "", StringComparison.OrdinalIgnoreCase) >= 0)
                .Where(c => request.countryId == -1 || c.countryId == request.countryId)
                .Where(c => c.members.Count >= request.minMembers && (request.maxMembers == 0 || c.members.Count <= request.maxMembers))
                .OrderByDescending(c => c.prestigePoints)
                .Select(c => Info(c, false)));
            return reply;
        }

        private ApplyToClanResult Apply(int playerId, long clanId)
        {
            Clan clan = data.clans.FirstOrDefault(c => c.id == clanId);
            if (clan == null)
            {
                return ApplyToClanResult.ErrorClanDoesntExist;
            }
            if (Find(playerId) != null)
            {
                return ApplyToClanResult.ErrorAlreadyInClan;
            }
            if (clan.type == TypeOfClan.Closed)
            {
                return ApplyToClanResult.ErrorClanClosed;
            }
            if (clan.members.Count >= maxMembers)
            {
                return ApplyToClanResult.ErrorClanFull;
            }
            if (clan.type == TypeOfClan.Open)
            {
                clan.members.Add(new Member { playerId = playerId, role = RoleInClan.Member });
                WithdrawApplications(playerId);
                return ApplyToClanResult.Joined;
            }
            if (clan.applications.Any(a => a.playerId == playerId))
            {
                return ApplyToClanResult.ErrorAlreadyApplied;
            }
            clan.applications.Add(new Application { id = ++lastApplicationId, playerId = playerId, sent = DateTime.UtcNow });
            return ApplyToClanResult.Ok;
        }

        private void WithdrawApplications(int playerId)
        {
            data.clans.ForEach(c => c.applications.RemoveAll(a => a.playerId == playerId));
        }

        /// <summary>An accepted applicant joins unless they have joined another clan since or the clan is full; the application goes either way.</summary>
        private MyClanReply Decide(int playerId, ClanApplicationDecisionRequest request)
        {
            Clan clan = Find(playerId);
            Application application = clan?.applications.FirstOrDefault(a => a.id == request.applicationId);
            if (application != null && MemberOf(clan, playerId).role != RoleInClan.Member)
            {
                clan.applications.Remove(application);
                if (request.accept && Find(application.playerId) == null && clan.members.Count < maxMembers)
                {
                    clan.members.Add(new Member { playerId = application.playerId, role = RoleInClan.Member });
                    WithdrawApplications(application.playerId);
                }
            }
            return MyClan(playerId);
        }

        /// <summary>Only the leader changes ranks; making another member leader makes the leader a co-leader.</summary>
        private MyClanReply ChangeRole(int playerId, ChangeRoleInClanRequest request)
        {
            Clan clan = Find(playerId);
            Member me = MemberOf(clan, playerId);
            Member member = MemberOf(clan, request.playerId);
            if (me != null && me.role == RoleInClan.Leader && member != null && member != me)
            {
                member.role = request.role;
                if (request.role == RoleInClan.Leader)
                {
                    me.role = RoleInClan.CoLeader;
                }
            }
            return MyClan(playerId);
        }

        /// <summary>A member may be discarded by someone of a higher rank than theirs, from co-leader up.</summary>
        private MyClanReply Discard(int playerId, int discardedId)
        {
            Clan clan = Find(playerId);
            Member me = MemberOf(clan, playerId);
            Member member = MemberOf(clan, discardedId);
            if (me != null && member != null && me.role != RoleInClan.Member && me.role > member.role)
            {
                clan.members.Remove(member);
            }
            return MyClan(playerId);
        }

        /// <summary>A leader who leaves hands the clan to the first co-leader, else to the first member; the last one to leave ends the clan.</summary>
        private void Leave(int playerId)
        {
            Clan clan = Find(playerId);
            if (clan == null)
            {
                return;
            }
            Member me = MemberOf(clan, playerId);
            clan.members.Remove(me);
            if (clan.members.Count == 0)
            {
                data.clans.Remove(clan);
            }
            else if (me.role == RoleInClan.Leader)
            {
                (clan.members.FirstOrDefault(m => m.role == RoleInClan.CoLeader) ?? clan.members[0]).role = RoleInClan.Leader;
            }
        }

        /// <summary>A full chest gives each member its reward once.</summary>
        private RewardInfo OpenChest(int playerId)
        {
            Clan clan = Find(playerId);
            if (clan == null)
            {
                return null;
            }
            if (clan.chestPoints < data.chestPoints || !clan.chestOpenedBy.Add(playerId))
            {
                return null;
            }
            return new RewardInfo { rewardId = chest.rewardId };
        }

        private ClanBoardMsg Write(int playerId, string message)
        {
            Clan clan = Find(playerId);
            if (clan == null)
            {
                return null;
            }
            var written = new BoardMessage { id = ++lastBoardMessageId, authorId = playerId, message = message, written = DateTime.UtcNow };
            clan.board.Add(written);
            return new ClanBoardMsg { id = written.id, author = ProfileOf(playerId), message = message, authorRole = MemberOf(clan, playerId).role };
        }

        /// <summary>The author or the clan's leader or a co-leader may delete a message.</summary>
        private bool Delete(int playerId, int messageId)
        {
            Clan clan = Find(playerId);
            BoardMessage message = clan?.board.FirstOrDefault(m => m.id == messageId);
            if (message == null || (message.authorId != playerId && MemberOf(clan, playerId).role == RoleInClan.Member))
            {
                return false;
            }
            return clan.board.Remove(message);
        }

        private MyClanReply WriteOnWall(int playerId, string text)
        {
            Clan clan = Find(playerId);
            if (clan != null)
            {
                clan.wall.Add(new WallMessage { id = ++lastWallMessageId, authorId = playerId, text = text });
            }
            return MyClan(playerId);
        }

        /// <summary>A like the player gave is taken back.</summary>
        private MyClanReply Like(int playerId, long messageId)
        {
            WallMessage message = Find(playerId)?.wall.FirstOrDefault(m => m.id == messageId);
            if (message != null && !message.likedBy.Remove(playerId))
            {
                message.likedBy.Add(playerId);
            }
            return MyClan(playerId);
        }

        /// <summary>
        /// The request stands on the wall if the player's league lets the player ask for the lure's rarity and no
        /// request of the player's is open.
        /// </summary>
        private MyClanReply RequestCards(int playerId, string lureId)
        {
            Clan clan = Find(playerId);
            LureMsg lure = model.lureTable.FirstOrDefault(l => l.id == lureId);
            LeagueMsg league = model.leagueTable.FirstOrDefault(l => l.id == ProfileOf(playerId).leagueId);
            ClanLureRequestLimitMsg limit = lure == null || league == null || league.clanLureRequests == null
                ? null
                : league.clanLureRequests.limitsPerRarity.FirstOrDefault(r => r.rarity == lure.rank);
            if (clan != null && limit != null && limit.requestAmount > 0 && !clan.wall.Any(m => m.authorId == playerId && m.IsOpenRequest))
            {
                clan.wall.Add(new WallMessage { id = ++lastWallMessageId, authorId = playerId, lureId = lureId, requested = limit.requestAmount });
            }
            return MyClan(playerId);
        }

        private DonateCardReply Donate(int playerId, long requestId)
        {
            WallMessage request = Find(playerId)?.wall.FirstOrDefault(m => m.id == requestId && m.lureId != "");
            if (request == null || request.authorId == playerId)
            {
                return new DonateCardReply { status = DonateCardReply.Status.NO_REQUEST };
            }
            var reply = new DonateCardReply { request = Wall(request) };
            if (!request.IsOpenRequest)
            {
                reply.status = DonateCardReply.Status.REQUEST_FILLED;
                return reply;
            }
            if (Cards(playerId, request.lureId) < 2)
            {
                reply.status = DonateCardReply.Status.NO_CARD_TO_SPARE;
                return reply;
            }
            reply.player = GiveCards(playerId, request.lureId, -1);
            PlayerUpdate received = GiveCards(request.authorId, request.lureId, 1);
            request.received++;
            donated?.Invoke(playerId);
            reply.request = Wall(request);
            if (!request.IsOpenRequest)
            {
                var finished = new ClanDonationsFinishedMessage { request = reply.request, player = received };
                server.PushTo(request.authorId, finished);
            }
            return reply;
        }

        private int Cards(int playerId, string lureId)
        {
            Profile profile = data.players.FirstOrDefault(p => p.playerId == playerId);
            if (profile != null)
            {
                int amount;
                return profile.lures.TryGetValue(lureId, out amount) ? amount : 0;
            }
            Lure lure = player.Data.backpack.lures.FirstOrDefault(l => l.id == lureId);
            return lure == null ? 0 : lure.amount;
        }

        /// <summary>Adds cards of the lure to the player's; for a player of the player's data, tells the lure as it now is.</summary>
        private PlayerUpdate GiveCards(int playerId, string lureId, int amount)
        {
            Profile profile = data.players.FirstOrDefault(p => p.playerId == playerId);
            if (profile != null)
            {
                profile.lures[lureId] = Cards(playerId, lureId) + amount;
                return null;
            }
            var update = new PlayerUpdate { backpack = new Backpack() };
            rewards.AddLure(lureId, amount, update);
            return update;
        }
    }
}
