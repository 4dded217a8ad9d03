// Stand-in for the game server: challenges, the championship and fish rankings. Data/rankings.json holds the current
// challenge's status, the player's championship progress, the fish other players caught (with the gear they caught
// them with) and the player's own catches (the player's gear is not told). A status request that asks for it enters
// the player in a running challenge; the player then has the last place of it. A fish's record is its heaviest catch;
// its ranking is its catches by weight, with the player's own (place 0 when the player has not caught it).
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
            public int challengePlayers { get; set; }
        }

        private readonly Data data = Content.ReadData<Data>("rankings.json");

        private readonly Server server;

        public Rankings(Server server)
        {
            this.server = server;
            server.Handle<ChallengeStatusRequest>((session, request) =>
            {
                if (request.autoLogin && data.challenge.state == ChallengeStatusReply.State.ACTIVE && !data.challenge.joined)
                {
                    data.challenge.joined = true;
                    data.challenge.place = ++data.challengePlayers;
                }
                return ProtoBuf.Serializer.DeepClone(data.challenge);
            });
            server.Handle<ChampionshipProgressRequest>((session, request) => ProtoBuf.Serializer.DeepClone(data.championship));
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
