// Stand-in for the game server: the duels, the duel rankings and the boosters that duels give.
// The player's profile and timed booster slots are the player's data (server.Player.Data). Data/duels.json holds the
// timing (seconds), the trophies, anchors and rewards of a duel, the player's trophies and duel booster at the start,
// the opponents (bots: profile, trophies, lure level for each fish of the duel, gear, and the actions they take, one a
// status tick, in turn: a catch of the duel's fish at an index, a chat, or a miss when neither), and the other players
// of the rankings. The fisheries, fish, leagues, timed boosters, the time to choose the fish (the duel settings'
// fishChooseTimeout) and the duel booster's reward come from the content.
// A duel: StartMatchingRequest is answered at once (LOCKED for a fishery the player's level does not open); after
// MatchingTime the opponent with trophies nearest the player's is found (SelectDuelFishMessage: the fishery's fish),
// after TimeForChoose the duel starts with those fish (DuelStartMessage), then every StatusInterval the opponent acts
// and DuelStatusMessage tells the scores, until DuelTime ends it: the higher score wins, the same is a draw
// (DuelFinishedMessage with trophies, league, anchors, rewards and the boosters). Only the opponent scores here; the
// player's points come from the fishing, which is not part of this stand-in yet.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Proto.Content;

namespace GameServer
{
    public class Duels
    {
        private class Data
        {
            public float matchingTime, duelTime, statusInterval;
            public int winTrophies, loseTrophies, winAnchors, winClanAnchors, winSoftCurrency, loseSoftCurrency;
            public string winTimedBooster;
            public int playerTrophies;
            public DuelBoosterInfo duelBooster;
            public int duelBoosterInterval;
            public List<Opponent> opponents = new List<Opponent>();
            public List<DuelRankingEntry> ranking = new List<DuelRankingEntry>();
            public List<DuelRankingEntry> friends = new List<DuelRankingEntry>();
            public List<DuelRankingEntry> previousLeague = new List<DuelRankingEntry>();
        }

        private class Opponent
        {
            public PlayerProfile profile;
            public int trophies;
            public List<int> lureLevels = new List<int>();
            public ExtendedGearSimpleInfo extendedGear;
            public List<OpponentAction> actions = new List<OpponentAction>();
        }

        private class OpponentAction
        {
            public int? fish;
            public int points;
            public string chatId;
            public List<string> buffs = new List<string>();
            public List<PerkInSlot> perks = new List<PerkInSlot>();
        }

        private readonly Rewards rewards;
        private readonly GameModelCoreMsg content;
        private readonly Data data;
        private readonly PlayerProfile player;

        private int trophies;
        private DateTime nextDuelBooster;
        private readonly DuelBoosterInfo duelBooster;
        private readonly TimedBoosterInfo timedBoosters;
        private DateTime openingEnd;

        /// <summary>Seconds from the start of matching to the opponent found.</summary>
        public float MatchingTime { get; set; }

        /// <summary>Seconds the player has to look at the fish before the duel starts (at the start the content's fishChooseTimeout).</summary>
        public float TimeForChoose { get; set; }

        public float DuelTime { get; set; }

        /// <summary>Seconds between two status messages (and the opponent's actions).</summary>
        public float StatusInterval { get; set; }

        public Duels(Server server, Rewards rewards)
        {
            this.rewards = rewards;
            content = server.Content.Decode();
            data = GameServer.Content.ReadData<Data>("duels.json");
            MatchingTime = data.matchingTime;
            TimeForChoose = content.duelSettingsTable[0].fishChooseTimeout;
            DuelTime = data.duelTime;
            StatusInterval = data.statusInterval;
            trophies = data.playerTrophies;
            duelBooster = data.duelBooster;
            nextDuelBooster = DateTime.UtcNow.AddSeconds(duelBooster.timeToNextOne);

            // The player's data, which the next login carries: the slots that duels fill and claims empty.
            player = server.Player.Data.profile;
            if (server.Player.Data.timedBoosters == null)
            {
                server.Player.Data.timedBoosters = new TimedBoosterInfo();
            }
            timedBoosters = server.Player.Data.timedBoosters;

            server.Handle<StartMatchingRequest>((session, request) => StartMatching(session, request));
            server.Handle<DuelRankingRequest>((session, request) => Ranking(request));
            server.Handle<FriendsRankingRequest>((session, request) => FriendsRanking());
            server.Handle<OpenTimedBoosterRequest>((session, request) => OpenTimedBooster(request));
            server.Handle<ClaimTimedBoosterRequest>((session, request) => ClaimTimedBooster(request));
            server.Handle<DuelBoosterInfoRequest>((session, request) => DuelBoosterState());
            server.Handle<ClaimDuelBoosterRequest>((session, request) => ClaimDuelBooster());
        }

        private StartMatchingReply StartMatching(Session session, StartMatchingRequest request)
        {
            // No fishery asked for: the last one the player's level opens.
            string fisheryId = string.IsNullOrEmpty(request.fisheryId) ? rewards.LastUnlockedFisheryId : request.fisheryId;
            FisheryMsg fishery = content.fisheryTable.FirstOrDefault(f => f.id == fisheryId);
            if (fishery == null || !IsOpen(fishery))
            {
                return new StartMatchingReply { status = StartMatchingReply.Status.LOCKED };
            }
            Opponent opponent;
            lock (this) opponent = data.opponents.OrderBy(o => Math.Abs(o.trophies - trophies)).First();
            var duel = new Duel(this, session, fishery, opponent, MatchingTime, TimeForChoose, DuelTime, StatusInterval);
            new Thread(duel.Run) { IsBackground = true }.Start();
            return new StartMatchingReply { status = StartMatchingReply.Status.OK };
        }

        private bool IsOpen(FisheryMsg fishery)
        {
            return fishery.minimalLevel == null || fishery.minimalLevel.level <= player.level;
        }

        /// <summary>One duel, run on a thread of its own: the pushes in their time, then the finish.</summary>
        private class Duel
        {
            private readonly Duels duels;
            private readonly Session session;
            private readonly FisheryMsg fishery;
            private readonly Opponent opponent;
            private readonly float matchingTime, timeForChoose, duelTime, statusInterval;
            private readonly Dictionary<string, int> playerPoints = new Dictionary<string, int>();
            private readonly Dictionary<string, int> opponentPoints = new Dictionary<string, int>();
            private int nextAction;

            public Duel(Duels duels, Session session, FisheryMsg fishery, Opponent opponent, float matchingTime, float timeForChoose, float duelTime, float statusInterval)
            {
                this.duels = duels;
                this.session = session;
                this.fishery = fishery;
                this.opponent = opponent;
                this.matchingTime = matchingTime;
                this.timeForChoose = timeForChoose;
                this.duelTime = duelTime;
                this.statusInterval = statusInterval;
                fishery.listOfFish.ForEach(f => { playerPoints[f] = 0; opponentPoints[f] = 0; });
            }

            private List<string> Fish
            {
                get { return fishery.listOfFish; }
            }

            public void Run()
            {
                try
                {
                    Wait(matchingTime);
                    var select = new SelectDuelFishMessage { fisheryId = fishery.id, opponentProfile = opponent.profile, timeForChoose = (int)Math.Ceiling(timeForChoose) };
                    select.fish.AddRange(Fish.Select(f => new DuelSelectFishInfo { fishId = f }));
                    session.Push(select);

                    Wait(timeForChoose);
                    var start = new DuelStartMessage { lifeTime = (int)Math.Ceiling(duelTime) };
                    start.fishIds.AddRange(Fish);
                    start.opponentLureLevels.AddRange(Fish.Select((f, i) => i < opponent.lureLevels.Count ? opponent.lureLevels[i] : 0));
                    session.Push(start);

                    for (float elapsed = 0; elapsed < duelTime; elapsed += statusInterval)
                    {
                        Wait(statusInterval);
                        var status = new DuelStatusMessage { lifeTime = (int)Math.Max(0, Math.Ceiling(duelTime - elapsed - statusInterval)) };
                        Act(status);
                        status.playerFishScores.AddRange(Scores(playerPoints));
                        status.opponentFishScores.AddRange(Scores(opponentPoints));
                        session.Push(status);
                    }
                    session.Push(duels.Finish(this));
                }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
                catch (InvalidOperationException) { }
            }

            private static void Wait(float seconds)
            {
                Thread.Sleep(TimeSpan.FromSeconds(seconds));
            }

            /// <summary>The opponent's next action: a catch (pushed, and its points counted), a chat (in the status), or a miss.</summary>
            private void Act(DuelStatusMessage status)
            {
                if (opponent.actions.Count == 0) return;
                OpponentAction action = opponent.actions[nextAction++ % opponent.actions.Count];
                if (action.fish.HasValue)
                {
                    string fishId = Fish[action.fish.Value % Fish.Count];
                    opponentPoints[fishId] += action.points;
                    var caught = new DuelOpponentCaughtFish { fishId = fishId, fishPoints = action.points };
                    caught.buffs.AddRange(action.buffs);
                    caught.perks.AddRange(action.perks);
                    session.Push(caught);
                }
                else if (action.chatId != null)
                {
                    status.opponentChats.Add(action.chatId);
                }
                else
                {
                    session.Push(new DuelOpponentFailedFishing());
                }
            }

            private static IEnumerable<DuelFishScore> Scores(Dictionary<string, int> points)
            {
                return points.Select(p => new DuelFishScore { fishId = p.Key, points = p.Value });
            }

            public DuelFinishedMessage Message(DuelResult result)
            {
                var message = new DuelFinishedMessage
                {
                    result = result,
                    fisheryId = fishery.id,
                    opponentProfile = opponent.profile,
                    opponentExtendedGearInfo = opponent.extendedGear ?? new ExtendedGearSimpleInfo(),
                    againstBot = true
                };
                message.fishIds.AddRange(Fish);
                message.playerFishScores.AddRange(Scores(playerPoints));
                message.opponentFishScores.AddRange(Scores(opponentPoints));
                return message;
            }

            public DuelResult Result
            {
                get
                {
                    int player = playerPoints.Values.Sum(), other = opponentPoints.Values.Sum();
                    return player > other ? DuelResult.PLAYER_WINNING : player < other ? DuelResult.OPPONENT_WINNING : DuelResult.DRAW;
                }
            }
        }

        /// <summary>
        /// The duel's end: trophies won or lost (never below 0), the league they make, anchors toward the duel booster,
        /// soft currency, and for a win a timed booster in the first empty slot, if there is one.
        /// </summary>
        private DuelFinishedMessage Finish(Duel duel)
        {
            lock (this)
            {
                DuelResult result = duel.Result;
                DuelFinishedMessage message = duel.Message(result);
                int previous = trophies;
                bool won = result == DuelResult.PLAYER_WINNING;
                if (won) trophies += data.winTrophies;
                else if (result == DuelResult.OPPONENT_WINNING) trophies = Math.Max(0, trophies - data.loseTrophies);
                message.previousThropies = previous;
                message.finishThropies = trophies;
                message.gainTrophies = trophies - previous;
                message.previousLeague = League(previous);
                message.finishLeague = League(trophies);
                message.playerEarnedAnchors = won ? data.winAnchors : 0;
                message.playerEarnedClanAnchors = won ? data.winClanAnchors : 0;
                duelBooster.earnedAnchors += message.playerEarnedAnchors;
                message.reward = new RewardInfo { sc = won ? data.winSoftCurrency : data.loseSoftCurrency };
                TimedBooster empty = timedBoosters.timedBoosters.FirstOrDefault(b => string.IsNullOrEmpty(b.boosterId));
                if (won && empty != null)
                {
                    empty.boosterId = data.winTimedBooster;
                    empty.targetLeague = message.finishLeague;
                    message.duelReward = new RewardInfo { timedBoosterId = data.winTimedBooster };
                }
                message.timedBoosters = TimedBoosterState();
                message.duelBoosterInfo = DuelBoosterState();
                return message;
            }
        }

        private string League(int trophies)
        {
            LeagueMsg league = content.leagueTable.FirstOrDefault(l => l.pointRange.min <= trophies && trophies <= l.pointRange.max);
            return league == null ? "" : league.id;
        }

        /// <summary>The season ends each Monday, 00:00 UTC.</summary>
        private static int SecondsToSeasonEnd()
        {
            DateTime now = DateTime.UtcNow;
            int days = ((int)DayOfWeek.Monday - (int)now.DayOfWeek + 7) % 7;
            DateTime end = now.Date.AddDays(days == 0 ? 7 : days);
            return (int)(end - now).TotalSeconds;
        }

        /// <summary>The players ranked by trophies, the player among them; country: only those of the player's country.</summary>
        private DuelRankingReply Ranking(DuelRankingRequest request)
        {
            lock (this)
            {
                var reply = new DuelRankingReply { timeToEnd = SecondsToSeasonEnd() };
                var players = data.ranking.Where(e => !request.country || e.profile.country == player.country);
                reply.player = Rank(players, reply.entries);
                if (request.withPreviousLeague)
                {
                    reply.previousLeague.AddRange(data.previousLeague);
                }
                return reply;
            }
        }

        private FriendsRankingReply FriendsRanking()
        {
            lock (this)
            {
                var reply = new FriendsRankingReply();
                reply.player = Rank(data.friends, reply.entries);
                return reply;
            }
        }

        /// <summary>Ranks the others with the player into entries (places from 1) and gives the player's entry.</summary>
        private DuelRankingEntry Rank(IEnumerable<DuelRankingEntry> others, List<DuelRankingEntry> entries)
        {
            var me = new DuelRankingEntry { profile = player, trophies = trophies };
            entries.AddRange(others.Select(e => new DuelRankingEntry { profile = e.profile, trophies = e.trophies }).Append(me).OrderByDescending(e => e.trophies));
            for (int i = 0; i < entries.Count; i++) entries[i].place = i + 1;
            return me;
        }

        /// <summary>
        /// Starts opening the booster in the slot, unless the slot is empty or another booster is opening: the reply
        /// tells the booster that is opening (-1 for none) and the seconds left.
        /// </summary>
        private OpenTimedBoosterReply OpenTimedBooster(OpenTimedBoosterRequest request)
        {
            lock (this)
            {
                    bool valid = IsFilled(request.index);
                if (timedBoosters.openingBoosterInfo == null && valid)
                {
                    string id = timedBoosters.timedBoosters[request.index].boosterId;
                    TimedBoosterMsg booster = content.timedBoosterTable.First(b => b.id == id);
                    timedBoosters.openingBoosterInfo = new OpeningBoosterInfo { index = request.index };
                    timedBoosters.openingBoosterInfo.prices.Add(new TimedBoosterInstantOpenPrice
                    {
                        price = new SinglePrice { id = booster.unlockPrice.id, resource = booster.unlockPrice.resource, price = booster.unlockPrice.price }
                    });
                    openingEnd = DateTime.UtcNow.AddSeconds(booster.timeToOpen);
                }
                OpeningBoosterInfo opening = TimedBoosterState().openingBoosterInfo;
                return opening == null ? new OpenTimedBoosterReply { index = -1 } : new OpenTimedBoosterReply { index = opening.index, timeToOpen = opening.timeToOpen };
            }
        }

        /// <summary>
        /// Gives the booster in the slot and empties it: the opening one once its time is over, or any at once when instant.
        /// A claim of a booster that is not ready (or of an empty slot) gets no reward.
        /// </summary>
        private ClaimTimedBoosterReply ClaimTimedBooster(ClaimTimedBoosterRequest request)
        {
            lock (this)
            {
                var reply = new ClaimTimedBoosterReply();
                bool valid = IsFilled(request.index);
                bool opening = timedBoosters.openingBoosterInfo != null && timedBoosters.openingBoosterInfo.index == request.index;
                if (valid && (request.instant || (opening && DateTime.UtcNow >= openingEnd)))
                {
                    TimedBooster booster = timedBoosters.timedBoosters[request.index];
                    reply.reward = new RewardInfo { timedBoosterId = booster.boosterId };
                    booster.boosterId = "";
                    booster.targetLeague = "";
                    if (opening)
                    {
                        timedBoosters.openingBoosterInfo = null;
                    }
                }
                reply.timedBoosters = TimedBoosterState();
                return reply;
            }
        }

        private bool IsFilled(int index)
        {
            return index >= 0 && index < timedBoosters.timedBoosters.Count && !string.IsNullOrEmpty(timedBoosters.timedBoosters[index].boosterId);
        }

        /// <summary>The slots as the client takes them: a copy, with the opening booster's seconds left as of now.</summary>
        private TimedBoosterInfo TimedBoosterState()
        {
            var state = new TimedBoosterInfo();
            state.timedBoosters.AddRange(timedBoosters.timedBoosters.Select(b => new TimedBooster { boosterId = b.boosterId, targetLeague = b.targetLeague }));
            OpeningBoosterInfo opening = timedBoosters.openingBoosterInfo;
            if (opening != null)
            {
                state.openingBoosterInfo = new OpeningBoosterInfo { index = opening.index, timeToOpen = Math.Max(0, (int)Math.Ceiling((openingEnd - DateTime.UtcNow).TotalSeconds)) };
                state.openingBoosterInfo.prices.AddRange(opening.prices);
            }
            return state;
        }

        /// <summary>
        /// The duel booster as of now: one more stacks each interval, up to the content's maximum stack.
        /// </summary>
        private DuelBoosterInfo DuelBoosterState()
        {
            lock (this)
            {
                SettingsMsg settings = content.settingsTable[0];
                while (DateTime.UtcNow >= nextDuelBooster)
                {
                    duelBooster.stacked = Math.Min(settings.duelBoosterMaxStack, duelBooster.stacked + 1);
                    nextDuelBooster = nextDuelBooster.AddSeconds(data.duelBoosterInterval);
                }
                duelBooster.timeToNextOne = (int)Math.Ceiling((nextDuelBooster - DateTime.UtcNow).TotalSeconds);
                return new DuelBoosterInfo { stacked = duelBooster.stacked, timeToNextOne = duelBooster.timeToNextOne, earnedAnchors = duelBooster.earnedAnchors };
            }
        }

        /// <summary>
        /// A stacked booster for the anchors it needs: the reward the content names for it. Without either, no reward.
        /// </summary>
        private ClaimDuelBoosterReply ClaimDuelBooster()
        {
            lock (this)
            {
                SettingsMsg settings = content.settingsTable[0];
                var reply = new ClaimDuelBoosterReply();
                DuelBoosterState();
                if (duelBooster.stacked > 0 && duelBooster.earnedAnchors >= settings.duelBoosterRequiredAnchors)
                {
                    duelBooster.stacked--;
                    duelBooster.earnedAnchors -= settings.duelBoosterRequiredAnchors;
                    reply.reward = new RewardInfo { rewardId = settings.duelBoosterReward };
                }
                reply.duelBoosterInfo = DuelBoosterState();
                return reply;
            }
        }
    }
}
