// Stand-in for the game server: the player. Data/player.json holds the player's own data as the login reply gives it
// (profile, backpack, gear, locks, equipment, timed boosters); MyProfileRequest answers the profile data the game
// asks for once the player is logged in.
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using Assets.Code.Model.Proto;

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

        private readonly string json;

        public Player(Server server) : this(Path.Combine(AppContext.BaseDirectory, "Data", "player.json"))
        {
            server.Handle<MyProfileRequest>((session, request) => new MyProfileReply());
        }

        public Player(string jsonPath)
        {
            json = File.ReadAllText(jsonPath);
        }

        /// <summary>Puts the player's data into a login reply; each reply gets data of its own.</summary>
        public void Fill(LoginReply reply)
        {
            var data = JsonSerializer.Deserialize<LoginReply>(json, options);
            reply.profile = data.profile;
            reply.backpack = data.backpack;
            reply.extendedGears = data.extendedGears;
            reply.activationElements.AddRange(data.activationElements);
            reply.equipment = data.equipment;
            reply.timedBoosters = data.timedBoosters;
            reply.timeLimitedLures.AddRange(data.timeLimitedLures);
        }
    }
}
