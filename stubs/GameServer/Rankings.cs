// Stand-in for the game server: challenges, the championship and fish rankings. Data/rankings.json holds the current
// challenge's status and the player's championship progress as at the server's start (their seconds left count down
// from then; a challenge whose time is over is finished), the fish other players caught (with the gear they caught
// them with) and the player's own catches (the player's gear is not told). A status request that asks for it enters
// the player in a running challenge. A fish's record is its heaviest catch;
// its ranking is its catches by weight, with the player's own (place 0 when the player has not caught it).
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Proto;

namespace GameServer
{
    public class Rankings
    {
        private class Data
        {
            public ChallengeStatusReply challenge { get; set; }
            public ChampionshipProgressReply championship { get; set; }
            public List<FishRecordInfo> fishRecords { get; set; }
            public List<FishRecordInfo> playerCatches { get; set; }
        }

        private readonly Data data = Content.ReadData<Data>("rankings.json");

        private readonly Server server;
        private readonly DateTime started = DateTime.UtcNow;

        public Rankings(Server server)
        {
            this.server = server;
            server.Handle<ChallengeStatusRequest>((session, request) =>
            {
                ChallengeStatusReply challenge = ProtoBuf.Serializer.DeepClone(data.challenge);
                challenge.secondsLeft = SecondsLeft(data.challenge.secondsLeft);
                if (challenge.state == ChallengeStatusReply.State.ACTIVE && challenge.secondsLeft == 0)
                {
                    challenge.state = ChallengeStatusReply.State.FINISHED;
                }
                if (request.autoLogin && challenge.state == ChallengeStatusReply.State.ACTIVE && !challenge.joined)
                {
                    data.challenge.joined = challenge.joined = true;
                }
                return challenge;
            });
            server.Handle<ChampionshipProgressRequest>((session, request) =>
            {
                ChampionshipProgressReply championship = ProtoBuf.Serializer.DeepClone(data.championship);
                championship.secondsLeft = SecondsLeft(data.championship.secondsLeft);
                return championship;
            });
            server.Handle<FishRecordsRequest>((session, request) =>
            {
                var reply = new FishRecordsReply();
                reply.records.AddRange(request.fishIds.Select(id => Ranking(id).FirstOrDefault()).Where(r => r != null).Select(r => Info(r, 1)));
                return reply;
            });
            server.Handle<FishRankingRequest>((session, request) =>
            {
                List<FishRecordInfo> ranking = Ranking(request.fishId);
                var reply = new FishRankingReply();
                reply.entries.AddRange(ranking.Select((r, i) => Info(r, i + 1)));
                FishRecordInfo player = ranking.FirstOrDefault(r => data.playerCatches.Contains(r));
                reply.player = player == null ? new FishRecordInfo { fishId = request.fishId, playerName = PlayerName } : Info(player, ranking.IndexOf(player) + 1);
                return reply;
            });
        }

        /// <summary>The seconds left now of a time that had secondsLeft at the server's start.</summary>
        private int SecondsLeft(int secondsLeft)
        {
            return Math.Max(0, secondsLeft - (int)(DateTime.UtcNow - started).TotalSeconds);
        }

        private string PlayerName
        {
            get { return server.Player.Data.profile.name; }
        }

        /// <summary>The catches of the fish, the heaviest first.</summary>
        private List<FishRecordInfo> Ranking(string fishId)
        {
            return data.fishRecords.Concat(data.playerCatches).Where(r => r.fishId == fishId).OrderByDescending(r => r.weight).ToList();
        }

        private FishRecordInfo Info(FishRecordInfo catchInfo, int place)
        {
            FishRecordInfo info = ProtoBuf.Serializer.DeepClone(catchInfo);
            info.place = place;
            if (data.playerCatches.Contains(catchInfo))
            {
                info.playerName = PlayerName;
            }
            return info;
        }
    }
}
