// Stand-in for the game server: the player. Data/player.json holds the player's own data as the login reply gives it
// (profile, resources, backpack, gear, locks, equipment, timed boosters), kept as requests change it; MyProfileRequest
// answers the profile data the game asks for once the player is logged in.
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using Assets.Code.Model.Proto;
using ProtoBuf;

namespace GameServer
{
    public class Player
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            PreferredObjectCreationHandling = JsonObjectCreationHandling.Populate,
            Converters = { new JsonStringEnumConverter() }
        };

        /// <summary>The player's data, as the requests so far changed it.</summary>
        public LoginReply Data { get; }

        public Player(Server server) : this(Path.Combine(AppContext.BaseDirectory, "Data", "player.json"))
        {
            server.Handle<MyProfileRequest>((session, request) => new MyProfileReply());
        }

        public Player(string jsonPath)
        {
            Data = JsonSerializer.Deserialize<LoginReply>(File.ReadAllText(jsonPath), options);
        }

        /// <summary>Puts the player's data into a login reply; each reply gets data of its own. The profile takes the reply's playerId, so set it first.</summary>
        public void Fill(LoginReply reply)
        {
            var data = Serializer.DeepClone(Data);
            reply.profile = data.profile;
            reply.profile.playerId = reply.playerId;
            reply.backpack = data.backpack;
            reply.extendedGears = data.extendedGears;
            reply.activationElements.AddRange(data.activationElements);
            reply.equipment = data.equipment;
            reply.timedBoosters = data.timedBoosters;
            reply.timeLimitedLures.AddRange(data.timeLimitedLures);
            reply.resources.AddRange(data.resources);
        }
    }
}
