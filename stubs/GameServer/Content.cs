// Stand-in for the game server: the game's content. Data/content.json is the content, readable; the server turns it
// into the protobuf GameModelCoreMsg the client reads, and tells its MD5 (lowercase hex) in the login reply. The client
// ships the bytes of an earlier content as its "model" resource; HTTP "model/content" answers a client that has that
// model with a VCDIFF delta from it to the current content.
//   dotnet run --project stubs/GameServer -- --write-model Resources/model.bytes
// writes the current content as the client's bundled model.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Assets.Code.Model.Proto.Content;
using ProtoBuf;

namespace GameServer
{
    public class Content
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            PreferredObjectCreationHandling = JsonObjectCreationHandling.Populate,
            Converters = { new JsonStringEnumConverter() }
        };

        /// <summary>The current content, as the client decodes it.</summary>
        public byte[] Model { get; }

        public string Hash { get; }

        /// <summary>The content the client ships (its "model" resource), beside the server's program; null when there is none.</summary>
        private readonly byte[] bundledModel;

        public Content(Server server) : this(Path.Combine(AppContext.BaseDirectory, "Data", "content.json"))
        {
            server.Route("model/content", DeltaFor);
        }

        public Content(string jsonPath)
        {
            Model = Encode(File.ReadAllText(jsonPath));
            Hash = ComputeHash(Model);
            string bundled = Path.Combine(AppContext.BaseDirectory, "Resources", "model.bytes");
            bundledModel = File.Exists(bundled) ? File.ReadAllBytes(bundled) : null;
        }

        public static byte[] Encode(string json)
        {
            var model = JsonSerializer.Deserialize<GameModelCoreMsg>(json, options);
            var stream = new MemoryStream();
            Serializer.Serialize(stream, model);
            return stream.ToArray();
        }

        public GameModelCoreMsg Decode()
        {
            return Serializer.Deserialize<GameModelCoreMsg>(new MemoryStream(Model));
        }

        public static string ComputeHash(byte[] data)
        {
            var hex = new StringBuilder();
            foreach (byte b in MD5.HashData(data)) hex.Append(b.ToString("x2"));
            return hex.ToString();
        }

        /// <summary>
        /// The delta from the model the client has (told by its form field client_hash) to the current content; 404
        /// for a model the server does not know.
        /// </summary>
        private byte[] DeltaFor(HttpListenerRequest request)
        {
            string clientHash = ReadForm(request).GetValueOrDefault("client_hash");
            if (bundledModel == null || clientHash != ComputeHash(bundledModel)) return null;
            return VCDiffEncoder.Encode(bundledModel, Model);
        }

        private static Dictionary<string, string> ReadForm(HttpListenerRequest request)
        {
            var fields = new Dictionary<string, string>();
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split('=', 2);
                fields[WebUtility.UrlDecode(parts[0])] = parts.Length > 1 ? WebUtility.UrlDecode(parts[1]) : "";
            }
            return fields;
        }
    }
}
