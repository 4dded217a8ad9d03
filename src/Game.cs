using Assets.Code.Managers;
using Assets.Code.Sockets;
using UnityEngine;

namespace Assets.Code
{
    /// <summary>
    /// The behaviour the engine starts: holds the instance and creates the managers and the game state machine.
    /// </summary>
    public class Game : MonoBehaviour
    {
        public static Game Instance { get; private set; }

        public ConfigManager ConfigManager { get; private set; }

        public ConnectionManager ConnectionManager { get; private set; }

        public PlayerManager PlayerManager { get; private set; }

        private float creationTime;

        public AssetBundleManager AssetBundleManager { get; private set; }

        /// <summary>
        /// Seconds since the game was created.
        /// </summary>
        public float TimeSinceCreation
        {
            get { return Time.realtimeSinceStartup - creationTime; }
        }

        private void Awake()
        {
            Instance = this;
            creationTime = Time.realtimeSinceStartup;
            ConfigManager = gameObject.AddComponent<ConfigManager>();
            AssetBundleManager = gameObject.AddComponent<AssetBundleManager>();
            ConnectionManager = gameObject.AddComponent<ConnectionManager>();
            PlayerManager = gameObject.AddComponent<PlayerManager>();
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }
    }
}
