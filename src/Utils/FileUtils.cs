using System.Runtime.Serialization;
using System.Text.Json;
using UnityEngine;

namespace Assets.Code.Utils
{
    /// <summary>
    /// Small saved files of the game, kept as JSON in the player preferences under their path.
    /// </summary>
    public static class FileUtils
    {
        public static bool FileExists(string path)
        {
            return PlayerPrefs.HasKey(path);
        }

        /// <summary>
        /// Throws SerializationException when the saved text is not a T.
        /// </summary>
        public static T LoadFromFile<T>(string path)
        {
            try
            {
                T value = JsonUtility.FromJson<T>(PlayerPrefs.GetString(path));
                if (value == null)
                {
                    throw new SerializationException("Nothing saved in " + path);
                }
                return value;
            }
            catch (JsonException e)
            {
                throw new SerializationException("Cannot read " + path, e);
            }
        }

        public static void SaveToFile(object value, string path)
        {
            PlayerPrefs.SetString(path, JsonUtility.ToJson(value));
        }
    }
}
