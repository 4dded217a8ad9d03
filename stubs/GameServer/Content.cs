// Stand-in for the game server: the game's content. Data/content.json is the content, readable; the server turns it
// into the protobuf GameModelCoreMsg the client reads, and tells its MD5 (lowercase hex) in the login reply. The client
// ships the bytes of an earlier content as its "model" resource; HTTP "model/content" answers a client that has that
// model with a VCDIFF delta from it to the current content with the client's patches (form fields client_hash and
// absinthe_patches: the patch names, each Base64 encoded, joined by ';'); a client with a model the server does not
// know gets a delta from nothing. A patch, Data/patches/NAME.json, is a JSON merge patch (RFC 7396) on the content.
//   dotnet run --project stubs/GameServer -- --write-model Resources/model.bytes
// writes the current content as the client's bundled model.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Web;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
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

        private readonly string json;

        /// <summary>The content the client ships (its "model" resource), beside the server's program; null when there is none.</summary>
        private readonly byte[] bundledModel;

        public Content(Server server) : this()
        {
            server.Route("model/content", DeltaFor);
        }

        public Content()
        {
            json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", "content.json"));
            Model = Encode(json);
            string bundled = Path.Combine(AppContext.BaseDirectory, "Resources", "model.bytes");
            bundledModel = File.Exists(bundled) ? File.ReadAllBytes(bundled) : null;
        }

        /// <summary>A data file of the server (Data/NAME), read into T.</summary>
        internal static T ReadData<T>(string name)
        {
            return JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", name)), options);
        }

        public static byte[] Encode(string json)
        {
            var model = JsonSerializer.Deserialize<GameModelCoreMsg>(json, options);
            var stream = new MemoryStream();
            Serializer.Serialize(stream, model);
            return stream.ToArray();
        }

        /// <summary>The content with the patches applied in order; the current content when there are none.</summary>
        public byte[] ModelWith(IEnumerable<string> patches)
        {
            if (!patches.Any()) return Model;
            JsonObject content = JsonNode.Parse(json).AsObject();
            foreach (string patch in patches)
            {
                Merge(content, JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", "patches", patch + ".json"))).AsObject());
            }
            return Encode(content.ToJsonString());
        }

        private static void Merge(JsonObject target, JsonObject patch)
        {
            foreach (KeyValuePair<string, JsonNode> member in patch.ToList())
            {
                if (member.Value == null) target.Remove(member.Key);
                else if (member.Value is JsonObject patchObject && target[member.Key] is JsonObject targetObject) Merge(targetObject, patchObject);
                else target[member.Key] = member.Value.DeepClone();
            }
        }

        public GameModelCoreMsg Decode()
        {
            return Serializer.Deserialize<GameModelCoreMsg>(new MemoryStream(Model));
        }

        public static string ComputeHash(byte[] data)
        {
            return MD5.HashData(data).EncodeHex();
        }

        /// <summary>
        /// The delta from the model the client has (told by its form field client_hash; nothing when the server does
        /// not know it) to the current content with the client's patches.
        /// </summary>
        public byte[] DeltaFor(HttpListenerRequest request)
        {
            NameValueCollection form = ReadForm(request);
            string clientHash = form["client_hash"];
            string patches = form["absinthe_patches"] ?? "";
            byte[] target = ModelWith(patches.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(p => Encoding.UTF8.GetString(Convert.FromBase64String(p))));
            bool known = bundledModel != null && clientHash == ComputeHash(bundledModel);
            return VCDiffEncoder.Encode(known ? bundledModel : new byte[0], target);
        }

        /// <summary>The fields of a url-encoded form the client posts.</summary>
        internal static NameValueCollection ReadForm(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                return HttpUtility.ParseQueryString(reader.ReadToEnd());
            }
        }
    }
}
