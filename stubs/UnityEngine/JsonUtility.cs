// Stand-in for the Unity engine (JsonUtility): public and [SerializeField] fields to and from JSON.
using System;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { SerializedFields } }
        };

        /// <summary>Serializes the fields the engine serializes: public ones and those marked [SerializeField].</summary>
        private static void SerializedFields(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object) return;
            info.Properties.Clear();
            foreach (var f in Serializer.SerializedFields(info.Type))
            {
                var field = f;
                var p = info.CreateJsonPropertyInfo(f.FieldType, f.Name);
                p.Get = o => field.GetValue(o);
                p.Set = (o, v) => field.SetValue(o, v);
                info.Properties.Add(p);
            }
            info.CreateObject ??= () => Activator.CreateInstance(info.Type, true);
        }

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
    }
}
