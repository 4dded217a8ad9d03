// Stand-in for the game server: challenges, the championship and fish records. Data/rankings.json holds the current
// challenge's status, the player's championship progress and the biggest fish caught of each kind. A status request
// that asks for it enters the player in a running challenge; the player then has the last place of it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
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
            public int challengePlayers { get; set; }
        }

        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            Converters = { new JsonStringEnumConverter() }
        };

        private readonly Data data = JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", "rankings.json")), options);

        public Rankings(Server server)
        {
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
                reply.records.AddRange(data.fishRecords.Where(r => request.fishIds.Contains(r.fishId)).Select(r => ProtoBuf.Serializer.DeepClone(r)));
                return reply;
            });
        }
    }
}
