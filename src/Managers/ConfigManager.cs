using UnityEngine;

namespace Assets.Code.Managers
{
    /// <summary>
    /// The game's settings, read from the "config" resource the game ships: where the game server
    /// and its HTTP endpoints are, and where asset bundles are served from.
    /// </summary>
    public class ConfigManager : MonoBehaviour
    {
        [System.Serializable]
        private class Settings
        {
            public string serverHost;
            public int serverPort;
            public string httpAddress;
            public string assetBundlesUrl;
            public string forcedAuth;
        }

        private Settings settings;

        private Settings Values
        {
            get
            {
                if (settings == null)
                {
                    settings = JsonUtility.FromJson<Settings>(Resources.Load<TextAsset>("config").text);
                }
                return settings;
            }
        }

        public string ServerHost { get { return Values.serverHost; } }

        public int ServerPort { get { return Values.serverPort; } }

        public string HttpAddress { get { return Values.httpAddress; } }

        public string AssetBundlesUrl { get { return Values.assetBundlesUrl; } }

        /// <summary>
        /// An auth id to log in with instead of the device's; null when none is set.
        /// </summary>
        public string ForcedAuth { get { return string.IsNullOrEmpty(Values.forcedAuth) ? null : Values.forcedAuth; } }
    }
}
