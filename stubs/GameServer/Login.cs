// Stand-in for the game server: the login, and the texts (lockits) and content the game loads with it.
// The login answers with the player (Data/players.json: auth id, player id and content patches; an auth id it does
// not know gets a new player, kept in memory; the player's data, a LoginReply in JSON, starts as Data/player.json), the hash of the content the player gets (the content with the player's patches), and the texts of the
// player's language (Data/lockits/LANGUAGE.json; a language it has no texts for gets English): inline in the reply
// when lockits over HTTP are off, else only their hash.
// HTTP (POST, url-encoded form), each answered with a VCDIFF delta from the bytes the client says it has (known by
// their hash; bytes it does not know count as empty) to the bytes it should have:
//   model/lockit   languageId, clientHash                        -> the language's LockitLanguage message
//   model/content  client_hash, server_hash, absinthe_patches    -> the content (GameModelCoreMsg) with the patches
//                  (each patch name Base64 encoded, joined by ';')
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Web;
using Assets.Code.Model.Proto;
using ProtoBuf;

namespace GameServer
{
    public class Login
    {
        public const string DefaultLanguage = "en";

        private class Player
        {
            public string authId { get; set; }
            public int playerId { get; set; }
            public List<string> absinthePatches { get; set; } = new List<string>();
            [System.Text.Json.Serialization.JsonIgnore]
            public LoginReply data;
        }

        private static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions
        {
            IncludeFields = true,
            PreferredObjectCreationHandling = System.Text.Json.Serialization.JsonObjectCreationHandling.Populate
        };

        private readonly List<Player> players;
        private readonly Dictionary<string, byte[]> lockits = new Dictionary<string, byte[]>();
        private readonly Dictionary<string, byte[]> knownLockits = new Dictionary<string, byte[]>();
        private readonly Dictionary<string, byte[]> knownContents = new Dictionary<string, byte[]>();
        private readonly Func<IList<string>, byte[]> content;

        /// <summary>Whether the game loads the texts over HTTP; when off, the login reply carries them.</summary>
        public bool HttpLockitSupported { get; set; } = true;

        public Login(Server server, Func<IList<string>, byte[]> content)
        {
            this.content = content;
            players = JsonSerializer.Deserialize<List<Player>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", "players.json")));
            foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Data", "lockits"), "*.json"))
            {
                var lockit = new LockitLanguage();
                lockit.sentences.AddRange(JsonSerializer.Deserialize<List<LockitSentence>>(File.ReadAllText(file), jsonOptions));
                SetLockit(Path.GetFileNameWithoutExtension(file), lockit);
            }
            Remember(knownLockits, new byte[0]);
            Remember(knownContents, content(new string[0]));

            server.Handle<LoginRequest>((session, request) => OnLogin(request));
            server.Handle<RequestAppsflyerEvents>((session, request) => new AppsflyerEvents());
            server.Route("model/lockit", OnLockitRequest);
            server.Route("model/content", OnContentRequest);
        }

        /// <summary>Gives a language new texts; the game gets them at its next login, as a delta from those it has.</summary>
        public void SetLockit(string language, LockitLanguage lockit)
        {
            lockits[language] = Remember(knownLockits, Encode(lockit));
        }

        /// <summary>The lockit message the game ships for a language: the texts the server has for it now.</summary>
        public byte[] GetLockitData(string language)
        {
            return lockits[language];
        }

        public static string Hash(byte[] data)
        {
            return Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant();
        }

        private LoginReply OnLogin(LoginRequest request)
        {
            Player player = players.FirstOrDefault(p => p.authId == request.authId);
            if (player == null)
            {
                player = new Player { authId = request.authId, playerId = players.Select(p => p.playerId).DefaultIfEmpty(1000).Max() + 1 };
                players.Add(player);
            }
            if (player.data == null)
            {
                player.data = JsonSerializer.Deserialize<LoginReply>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", "player.json")), jsonOptions);
            }
            string language = lockits.ContainsKey(request.language) ? request.language : DefaultLanguage;
            var reply = Decode<LoginReply>(Encode(player.data));
            reply.playerId = player.playerId;
            reply.modelMD5 = Hash(Remember(knownContents, content(player.absinthePatches)));
            reply.isHttpLockitSupported = HttpLockitSupported;
            reply.isClientLockitSupported = knownLockits.ContainsKey(request.defaultLockitHash);
            reply.supportedLanguage = language;
            reply.lockitHash = Hash(lockits[language]);
            reply.absinthePatches.AddRange(player.absinthePatches);
            if (!HttpLockitSupported || request.requestLockits)
            {
                reply.lockits.AddRange(Decode<LockitLanguage>(lockits[language]).sentences);
            }
            return reply;
        }

        private byte[] OnLockitRequest(HttpListenerRequest request)
        {
            var form = ReadForm(request);
            byte[] target;
            if (!lockits.TryGetValue(form["languageId"] ?? "", out target))
            {
                return null;
            }
            return VCDiffEncoder.Encode(Known(knownLockits, form["clientHash"]), target);
        }

        private byte[] OnContentRequest(HttpListenerRequest request)
        {
            var form = ReadForm(request);
            string patches = form["absinthe_patches"] ?? "";
            var names = patches.Length == 0 ? new List<string>() : patches.Split(';').Select(p => Encoding.UTF8.GetString(Convert.FromBase64String(p))).ToList();
            byte[] target = Remember(knownContents, content(names));
            return VCDiffEncoder.Encode(Known(knownContents, form["client_hash"]), target);
        }

        private static byte[] Remember(Dictionary<string, byte[]> known, byte[] data)
        {
            known[Hash(data)] = data;
            return data;
        }

        private static byte[] Known(Dictionary<string, byte[]> known, string hash)
        {
            byte[] data;
            return hash != null && known.TryGetValue(hash, out data) ? data : new byte[0];
        }

        private static System.Collections.Specialized.NameValueCollection ReadForm(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                return HttpUtility.ParseQueryString(reader.ReadToEnd());
            }
        }

        private static byte[] Encode<T>(T message)
        {
            var stream = new MemoryStream();
            Serializer.Serialize(stream, message);
            return stream.ToArray();
        }

        private static T Decode<T>(byte[] data)
        {
            return Serializer.Deserialize<T>(new MemoryStream(data));
        }
    }
}
