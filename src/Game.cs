using Assets.Code.Managers;
using Assets.Code.Sockets;
using Assets.Code.StateMachines.GameStateMachine;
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

        public AnalyticsManager AnalyticsManager { get; private set; }

        public FacebookManager FacebookManager { get; private set; }

        public LockitManager LockitManager { get; private set; }

        public NativeManager NativeManager { get; private set; }

        public GameStateMachine GameStateMachine { get; private set; }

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
            AnalyticsManager = gameObject.AddComponent<AnalyticsManager>();
            FacebookManager = gameObject.AddComponent<FacebookManager>();
            LockitManager = gameObject.AddComponent<LockitManager>();
            NativeManager = gameObject.AddComponent<NativeManager>();
            GameStateMachine = gameObject.AddComponent<GameStateMachine>();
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
