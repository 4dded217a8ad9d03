// Stand-in for the game server: the clan events and short events. Which events run, their times (seconds from the
// server's start) and the contributions made so far are in Data/events.json; the goals, their points and limits,
// the thresholds and rewards are the game's content (Content). A contribution is one step towards a goal (a fish
// caught, a duel won...); AddContribution records one as the game play would; a card donated in the clan counts
// towards the lure donation goals (DONATE_LURE) itself. Clan event score: a goal counts each
// member's contributions up to its member limit ("member_limit") and the clan's up to its limit ("limit"), each
// worth "score_per_contribution" (1 without it). Short event points: a goal counts the player's contributions up
// to its limit (-1: none), each worth its points; a threshold's reward may be claimed once its goal is reached.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Proto.Content;

namespace GameServer
{
    public class Events
    {
        private class Data
        {
            public List<RunningEvent> clanEvents { get; set; } = new List<RunningEvent>();
            public List<RunningEvent> shortEvents { get; set; } = new List<RunningEvent>();
        }

        private class RunningEvent
        {
            public string eventId { get; set; }
            public string instanceId { get; set; } = "";
            public string basketId { get; set; } = "";
            public int start { get; set; }
            public int end { get; set; }
            public List<Interval> intervals { get; set; } = new List<Interval>();
            public List<Contribution> contributions { get; set; } = new List<Contribution>();
            public HashSet<(int, string)> claimed { get; } = new HashSet<(int, string)>();
        }

        private class Interval
        {
            public string id { get; set; }
            public int start { get; set; }
            public int end { get; set; }
        }

        private class Contribution
        {
            public int playerId { get; set; }
            public string goalId { get; set; }
            public int count { get; set; }
        }

        private class ShortGoal
        {
            public string id;
            public int points;
            public int limit;
        }

        private readonly Data data = Content.ReadData<Data>("events.json");
        private readonly GameModelCoreMsg content;
        private readonly Clans clans;
        private readonly DateTime started = DateTime.UtcNow;

        public Events(Server server, Content content, Clans clans)
        {
            this.content = content.Decode();
            this.clans = clans;
            server.Handle<ClanEventsRequest>((session, request) => ClanEvents(session.PlayerId));
            server.Handle<ShortEventsRequest>((session, request) => ShortEvents(session.PlayerId));
            server.Handle<ClaimShortEventRewardRequest>((session, request) => new ClaimShortEventRewardReply { reward = Claim(session.PlayerId, request) });
            clans.donated += OnDonated;
        }

        /// <summary>Records contributions of a player to a goal of a running clan or short event.</summary>
        public void AddContribution(int playerId, string eventId, string goalId, int count)
        {
            RunningEvent running = data.clanEvents.Concat(data.shortEvents).First(e => e.eventId == eventId);
            running.contributions.Add(new Contribution { playerId = playerId, goalId = goalId, count = count });
        }

        /// <summary>A card given to a clan member counts towards the lure donation goals of the clan events running, in their active intervals.</summary>
        private void OnDonated(int playerId)
        {
            string leagueId = LeagueOf(clans.InfoOf(clans.ClanOf(playerId).Value).prestigePoints);
            foreach (RunningEvent running in data.clanEvents.Where(e => StatusOf(e.start, e.end) == EventStatusEnumProto.ACTIVE))
            {
                ClanEventLeagueMsg league = content.clanEvents.First(e => e.id == running.eventId).leagues.First(l => l.id == leagueId);
                foreach (ClanEventIntervalMsg interval in league.intervals.Where(i => running.intervals.Any(r => r.id == i.id && Now >= r.start && Now < r.end)))
                {
                    foreach (ClanEventGoalMsg goal in interval.goals.Where(g => g.goalType == ClanEventGoalTypeEnumProto.DONATE_LURE))
                    {
                        AddContribution(playerId, running.eventId, goal.id, 1);
                    }
                }
            }
        }

        private int Now
        {
            get { return (int)(DateTime.UtcNow - started).TotalSeconds; }
        }

        private EventStatusEnumProto StatusOf(int start, int end)
        {
            return Now < start ? EventStatusEnumProto.APPROACHING : Now < end ? EventStatusEnumProto.ACTIVE : EventStatusEnumProto.FINISHED;
        }

        private static int Contributions(RunningEvent running, int playerId, string goalId)
        {
            return running.contributions.Where(c => c.playerId == playerId && c.goalId == goalId).Sum(c => c.count);
        }

        private ClanEventsReply ClanEvents(int playerId)
        {
            var reply = new ClanEventsReply();
            int? clanId = clans.ClanOf(playerId);
            if (clanId != null)
            {
                reply.events.AddRange(data.clanEvents.Select(e => ClanEvent(e, clanId.Value, playerId)));
            }
            return reply;
        }

        private string LeagueOf(int prestigePoints)
        {
            ClanLeagueMsg league = content.clanLeagues.FirstOrDefault(l => prestigePoints >= l.min && prestigePoints <= l.max)
                ?? content.clanLeagues.OrderBy(l => l.min).Last();
            return league.id;
        }

        private static int? Param(ClanEventGoalMsg goal, string name)
        {
            ClanEventGoalParamMsg param = goal.@params.FirstOrDefault(p => p.id == name);
            return param == null ? (int?)null : int.Parse(param.value);
        }

        /// <summary>A member's counted contributions to each goal of the clan's league in the event.</summary>
        private Dictionary<string, Dictionary<int, int>> Counted(RunningEvent running, string leagueId, IEnumerable<int> members)
        {
            var counted = new Dictionary<string, Dictionary<int, int>>();
            ClanEventLeagueMsg league = content.clanEvents.First(e => e.id == running.eventId).leagues.First(l => l.id == leagueId);
            foreach (ClanEventGoalMsg goal in league.intervals.SelectMany(i => i.goals))
            {
                int memberLimit = Param(goal, "member_limit") ?? int.MaxValue;
                int left = Param(goal, "limit") ?? int.MaxValue;
                var byMember = new Dictionary<int, int>();
                foreach (int member in members)
                {
                    int count = Math.Min(Math.Min(Contributions(running, member, goal.id), memberLimit), left);
                    left -= count;
                    byMember[member] = count;
                }
                counted[goal.id] = byMember;
            }
            return counted;
        }

        /// <summary>A contribution's worth to the goal's score: "score_per_contribution", 1 without it.</summary>
        private static double PerContribution(ClanEventGoalMsg goal)
        {
            return Param(goal, "score_per_contribution") ?? 1;
        }

        private double ClanScore(RunningEvent running, ClanInfo clan)
        {
            string leagueId = LeagueOf(clan.prestigePoints);
            ClanEventLeagueMsg league = content.clanEvents.First(e => e.id == running.eventId).leagues.First(l => l.id == leagueId);
            var counted = Counted(running, leagueId, clans.MembersOf(clan.id).ToList());
            return league.intervals.SelectMany(i => i.goals).Sum(g => counted[g.id].Values.Sum() * PerContribution(g));
        }

        private ClanEventInfo ClanEvent(RunningEvent running, int clanId, int playerId)
        {
            ClanInfo clan = clans.InfoOf(clanId);
            string leagueId = LeagueOf(clan.prestigePoints);
            List<int> members = clans.MembersOf(clanId).ToList();
            ClanEventLeagueMsg league = content.clanEvents.First(e => e.id == running.eventId).leagues.First(l => l.id == leagueId);
            var counted = Counted(running, leagueId, members);

            var info = new ClanEventInfo
            {
                eventId = running.eventId,
                status = StatusOf(running.start, running.end),
                timeToStart = Math.Max(0, running.start - Now),
                timeToEnd = Math.Max(0, running.end - Now),
                assignedLeague = leagueId,
                rewardsLeague = leagueId
            };
            info.playerInfos.AddRange(members.Select(clans.ProfileOf));
            List<ClanEventGoalMsg> goals = league.intervals.SelectMany(i => i.goals).ToList();
            info.membersRanking.AddRange(members.Select(m => new ClanEventPlayerEntryInfo
            {
                playerId = m,
                value = (long)goals.Sum(g => counted[g.id][m] * PerContribution(g)),
                canParticipate = true
            }));
            info.score = (long)ClanScore(running, clan);

            foreach (ClanEventIntervalMsg intervalContent in league.intervals)
            {
                Interval interval = running.intervals.First(i => i.id == intervalContent.id);
                var progress = new ClanEventIntervalInfo
                {
                    id = interval.id,
                    completed = Now >= interval.end,
                    active = Now >= interval.start && Now < interval.end,
                    timeToEnd = Math.Max(0, interval.end - Now)
                };
                if (Now < interval.start)
                {
                    progress.timeToStart = interval.start - Now;
                }
                foreach (ClanEventGoalMsg goal in intervalContent.goals)
                {
                    var goalProgress = new ClanEventGoalProgressInfo
                    {
                        id = goal.id,
                        clanContribution = counted[goal.id].Values.Sum(),
                        myContribution = counted[goal.id][playerId]
                    };
                    goalProgress.score = goalProgress.clanContribution * PerContribution(goal);
                    goalProgress.myScore = goalProgress.myContribution * PerContribution(goal);
                    if (Param(goal, "limit") != null)
                    {
                        goalProgress.limit = Param(goal, "limit").Value;
                    }
                    if (Param(goal, "member_limit") != null)
                    {
                        goalProgress.memberLimit = Param(goal, "member_limit").Value;
                    }
                    var contributors = counted[goal.id].Where(c => c.Value > 0).OrderByDescending(c => c.Value).ToList();
                    goalProgress.clanRanking.AddRange(contributors.Select((c, place) => new ClanEventPlayerRankingEntry
                    {
                        playerId = c.Key,
                        score = c.Value * PerContribution(goal),
                        place = place + 1
                    }));
                    progress.goalsProgresses.Add(goalProgress);
                }
                info.intervalProgresses.Add(progress);
            }

            // The clans of the same league compete; each place gives the prestige points the league's table names.
            PrestigePointsLeagueMsg prestige = content.prestigePointsTable.FirstOrDefault(p => p.id == leagueId);
            var bucket = clans.AllClans().Where(c => LeagueOf(c.prestigePoints) == leagueId)
                .Select(c => (clan: c, score: ClanScore(running, c))).OrderByDescending(c => c.score).ThenBy(c => c.clan.id).ToList();
            info.bucketRanking.AddRange(bucket.Select((c, place) => new ClanEventRankingEntry
            {
                info = c.clan,
                score = c.score,
                place = place + 1,
                prestigePointsDelta = prestige?.clanEventRankingMap.FirstOrDefault(p => p.id == place + 1)?.points ?? 0
            }));
            return info;
        }

        /// <summary>The goals of the short event target tables (every "se...TargetTable" of the content) by target id.</summary>
        private List<ShortGoal> GoalsOfTarget(string targetId)
        {
            var goals = new List<ShortGoal>();
            foreach (var table in typeof(GameModelCoreMsg).GetProperties().Where(p => p.Name.StartsWith("se") && p.Name.EndsWith("TargetTable")))
            {
                foreach (object target in (IEnumerable)table.GetValue(content))
                {
                    if ((string)target.GetType().GetField("id").GetValue(target) != targetId)
                    {
                        continue;
                    }
                    foreach (object goal in (IEnumerable)target.GetType().GetProperty("goals").GetValue(target))
                    {
                        goals.Add(new ShortGoal
                        {
                            id = (string)goal.GetType().GetField("id").GetValue(goal),
                            points = (int)goal.GetType().GetField("points").GetValue(goal),
                            limit = (int)goal.GetType().GetField("limit").GetValue(goal)
                        });
                    }
                }
            }
            return goals;
        }

        private List<ShortGoal> GoalsOfBasket(ShortEventBasketMsg basket)
        {
            return basket.targetsGroup.SelectMany(g => g.targets).SelectMany(t => GoalsOfTarget(t.id)).ToList();
        }

        private int Points(RunningEvent running, int playerId)
        {
            ShortEventBasketMsg basket = content.shortEventBasketTable.First(b => b.id == running.basketId);
            return GoalsOfBasket(basket).Sum(g =>
            {
                int count = Contributions(running, playerId, g.id);
                return (g.limit == -1 ? count : Math.Min(count, g.limit)) * g.points;
            });
        }

        private ShortEventsReply ShortEvents(int playerId)
        {
            var reply = new ShortEventsReply();
            foreach (RunningEvent running in data.shortEvents)
            {
                var info = new ShortEventInfo
                {
                    id = new EventInstanceId { eventId = running.eventId, instanceId = running.instanceId },
                    status = StatusOf(running.start, running.end),
                    timeToStart = Math.Max(0, running.start - Now),
                    timeToEnd = Math.Max(0, running.end - Now),
                    basketId = running.basketId,
                    points = Points(running, playerId)
                };
                info.intervals.AddRange(running.intervals.Select(i => new ShortEventIntervalInfo
                {
                    id = i.id,
                    completed = Now >= i.end,
                    active = Now >= i.start && Now < i.end,
                    timeToStart = Math.Max(0, i.start - Now),
                    timeToEnd = Math.Max(0, i.end - Now)
                }));
                info.goals.AddRange(GoalsOfBasket(content.shortEventBasketTable.First(b => b.id == running.basketId))
                    .Select(g => new ShortEventGoalProgressInfo { goalId = g.id, contributions = Contributions(running, playerId, g.id) }));
                info.claimedThresholds.AddRange(running.claimed.Where(c => c.Item1 == playerId).Select(c => c.Item2));
                reply.events.Add(info);
            }
            return reply;
        }

        private RewardInfo Claim(int playerId, ClaimShortEventRewardRequest request)
        {
            RunningEvent running = data.shortEvents.FirstOrDefault(e => e.eventId == request.id.eventId && e.instanceId == request.id.instanceId);
            ShortEventBasketThresholdMsg threshold = running == null ? null
                : content.shortEventBasketTable.First(b => b.id == running.basketId).thresholds.FirstOrDefault(t => t.id == request.thresholdId);
            if (threshold == null || Points(running, playerId) < threshold.goal || !running.claimed.Add((playerId, threshold.id)))
            {
                return null;
            }
            return new RewardInfo { rewardId = content.shortEventThresholdTable.First(t => t.id == threshold.id).reward };
        }
    }
}
