// Stand-in for the game server: the player. Data/player.json holds the player's own data as the login reply gives it
// (profile, resources, backpack, gear, locks, equipment, timed boosters, lures for a time: their seconds left as at the
// server's start), kept as requests change it; MyProfileRequest (sent once the player is logged in) gets no store
// products, as the stand-in sells none; PlayerProfileRequest a player's profile; SetPlayerNameRequest renames the
// player, once (profile.nameChangePossible).
using System;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Proto.Content;
using ProtoBuf;

namespace GameServer
{
    public class Player
    {
        /// <summary>The player's data, as the requests so far changed it.</summary>
        public LoginReply Data { get; }

        private readonly DateTime started = DateTime.UtcNow;

        public Player(Server server)
        {
            Data = Content.ReadData<LoginReply>("player.json");
            server.Handle<MyProfileRequest>((session, request) => new MyProfileReply());
            // A new name, of the length the content allows.
            server.Handle<SetPlayerNameRequest>((session, request) => SetName(session.PlayerId, request.name, server.Content));
            // Another player's profile, as the clans know the players; the player's own from its data.
            server.Handle<PlayerProfileRequest>((session, request) => new PlayerProfileReply
            {
                profile = request.playerId == session.PlayerId ? OwnProfile(session.PlayerId) : server.Clans.ProfileOf(request.playerId)
            });
        }

        private SetPlayerNameReply SetName(int playerId, string name, Content content)
        {
            MinMaxMsg length = content.Decode().settingsTable[0].nameLength;
            string trimmed = (name ?? "").Trim();
            if (!Data.profile.nameChangePossible || trimmed.Length == 0 || length != null && (trimmed.Length < length.min || trimmed.Length > length.max))
            {
                return new SetPlayerNameReply();
            }
            // One new name: the next is refused.
            Data.profile.name = trimmed;
            Data.profile.nameChangePossible = false;
            return new SetPlayerNameReply { profile = OwnProfile(playerId) };
        }

        private PlayerProfile OwnProfile(int playerId)
        {
            var profile = Serializer.DeepClone(Data.profile);
            profile.playerId = playerId;
            return profile;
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
            reply.timeLimitedLures.ForEach(l => l.secondsLeft = Math.Max(0, l.secondsLeft - (int)(DateTime.UtcNow - started).TotalSeconds));
            reply.resources.AddRange(data.resources);
        }
    }
}
