// Stand-in for the game server: the login, and the texts (lockits) the game loads with it.
// The login answers with the player (Data/players.json: auth id, player id and content patches; an auth id it does
// not know gets a new player, kept in memory; the player's data comes from Player, the story quests from Claims), the
// hash of the content the player gets (the content with the player's patches, served by Content), and the texts of the
// player's language (Data/lockits/LANGUAGE.json; a language it has no texts for gets English): inline in the reply when
// lockits over HTTP are off, else only their hash.
// HTTP model/lockit (POST, url-encoded form: languageId, clientHash) answers with a VCDIFF delta from the texts the
// client says it has (known by their hash; texts it does not know count as empty) to the language's LockitLanguage
// message. ReportLoadingTimeRequest (the time to the main screen) is taken without a reply.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Assets.Code.Model.Proto;
using ProtoBuf;

namespace GameServer
{
    public class Login
    {
        public const string DefaultLanguage = "en";

        private class PlayerEntry
        {
            public string authId { get; set; }
            public int playerId { get; set; }
            public List<string> absinthePatches { get; set; } = new List<string>();
        }

        private readonly Server server;
        private readonly Content content;
        private readonly Player player;
        private readonly List<PlayerEntry> players;
        private readonly Dictionary<string, byte[]> lockits = new Dictionary<string, byte[]>();
        private readonly Dictionary<string, byte[]> knownLockits = new Dictionary<string, byte[]>();

        /// <summary>Whether the game loads the texts over HTTP; when off, the login reply carries them.</summary>
        public bool HttpLockitSupported { get; set; } = true;

        public Login(Server server, Content content, Player player)
        {
            this.server = server;
            this.content = content;
            this.player = player;
            players = Content.ReadData<List<PlayerEntry>>("players.json");
            foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Data", "lockits"), "*.json"))
            {
                var lockit = new LockitLanguage();
                lockit.sentences.AddRange(Content.ReadData<List<LockitSentence>>(Path.Combine("lockits", Path.GetFileName(file))));
                SetLockit(Path.GetFileNameWithoutExtension(file), lockit);
            }
            knownLockits[Content.ComputeHash(new byte[0])] = new byte[0];

            server.Handle<LoginRequest>(OnLogin);
            server.Handle<RequestAppsflyerEvents>((session, request) => new AppsflyerEvents());
            // The time the game took from its start to the main screen: taken, nothing answered.
            server.Handle<ReportLoadingTimeRequest>((session, request) => null);
            server.Route("model/lockit", OnLockitRequest);
        }

        /// <summary>Gives a language new texts; the game gets them at its next login, as a delta from those it has.</summary>
        public void SetLockit(string language, LockitLanguage lockit)
        {
            var stream = new MemoryStream();
            Serializer.Serialize(stream, lockit);
            byte[] data = stream.ToArray();
            lockits[language] = data;
            knownLockits[Content.ComputeHash(data)] = data;
        }

        /// <summary>The texts the server has for a language now, as a LockitLanguage message.</summary>
        public byte[] GetLockitData(string language)
        {
            return lockits[language];
        }

        private LoginReply OnLogin(Session session, LoginRequest request)
        {
            PlayerEntry entry = players.FirstOrDefault(p => p.authId == request.authId);
            if (entry == null)
            {
                entry = new PlayerEntry { authId = request.authId, playerId = players.Select(p => p.playerId).DefaultIfEmpty(1000).Max() + 1 };
                players.Add(entry);
            }
            string language = lockits.ContainsKey(request.language) ? request.language : DefaultLanguage;
            var reply = new LoginReply
            {
                playerId = entry.playerId,
                modelMD5 = Content.ComputeHash(content.ModelWith(entry.absinthePatches)),
                isHttpLockitSupported = HttpLockitSupported,
                isClientLockitSupported = knownLockits.ContainsKey(request.defaultLockitHash),
                supportedLanguage = language,
                lockitHash = Content.ComputeHash(lockits[language])
            };
            reply.absinthePatches.AddRange(entry.absinthePatches);
            if (!HttpLockitSupported || request.requestLockits)
            {
                reply.lockits.AddRange(Serializer.Deserialize<LockitLanguage>(new MemoryStream(lockits[language])).sentences);
            }
            player.Fill(reply);
            server.Claims.FillStoryQuests(reply.storyQuests);
            session.PlayerId = entry.playerId;
            return reply;
        }

        private byte[] OnLockitRequest(HttpListenerRequest request)
        {
            var form = Content.ReadForm(request);
            byte[] target, source;
            if (!lockits.TryGetValue(form["languageId"] ?? "", out target))
            {
                return null;
            }
            if (!knownLockits.TryGetValue(form["clientHash"] ?? "", out source))
            {
                source = new byte[0];
            }
            return VCDiffEncoder.Encode(source, target);
        }
    }
}
