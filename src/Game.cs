using Assets.Code.Managers;
using Assets.Code.Managers.DuelsManager;
using Assets.Code.Managers.GameTime;
using Assets.Code.Managers.RewardManager;
using Assets.Code.Managers.Tutorial;
using Assets.Code.Managers.Windows;
using Assets.Code.Model.Content;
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
        /// <summary>
        /// Set in Awake and cleared in OnDestroy only if it still points to this Game, so a newer
        /// instance is never cleared.
        /// </summary>
        public static Game Instance { get; private set; }

        /// <summary>
        /// Each manager property is set only in Awake, right after its component is added, and is
        /// null before that.
        /// </summary>
        public ConfigManager ConfigManager { get; private set; }

        public ConnectionManager ConnectionManager { get; private set; }

        public PlayerManager PlayerManager { get; private set; }

        /// <summary>
        /// realtimeSinceStartup does not reset on Restart, so this start time is taken per Game
        /// instance.
        /// </summary>
        private float creationTime;

        /// <summary>
        /// Set only by Restart, so other destruction, such as a scene unload, does not spawn a new
        /// Game.
        /// </summary>
        private bool restarting;

        public AssetBundleManager AssetBundleManager { get; private set; }

        public ContentManager ContentManager { get; private set; }

        public PlayerPreferencesManager PlayerPreferencesManager { get; private set; }

        public QualityManager QualityManager { get; private set; }

        public SplashScreenManager SplashScreenManager { get; private set; }

        public WindowManager WindowManager { get; private set; }

        public FisheryManager FisheryManager { get; private set; }

        public RewardManager RewardManager { get; private set; }

        public RewardedAdsManager RewardedAdsManager { get; private set; }

        public PaymentManager PaymentManager { get; private set; }

        public EquipmentManager EquipmentManager { get; private set; }

        public ClanManager ClanManager { get; private set; }

        public ClanEventManager ClanEventManager { get; private set; }

        public ShortEventManager ShortEventManager { get; private set; }

        public EventManager EventManager { get; private set; }

        public DuelsManager DuelsManager { get; private set; }

        public DuelBoosterManager DuelBoosterManager { get; private set; }

        public AccountManager AccountManager { get; private set; }

        public AchievementManager AchievementManager { get; private set; }

        public BuffManager BuffManager { get; private set; }

        public ChallengesManager ChallengesManager { get; private set; }

        public ChampionshipManager ChampionshipManager { get; private set; }

        public FishCollectionManager FishCollectionManager { get; private set; }

        public FishRankingManager FishRankingManager { get; private set; }

        public FreeRewardManager FreeRewardManager { get; private set; }

        public QuestManager QuestManager { get; private set; }

        public ShopManager ShopManager { get; private set; }

        public LocalShopOffersManager LocalShopOffersManager { get; private set; }

        public OfferPackManager OfferPackManager { get; private set; }

        public MessagesManager MessagesManager { get; private set; }

        public TutorialManager TutorialManager { get; private set; }

        public TimerManager TimerManager { get; private set; }

        public KeyboardManager KeyboardManager { get; private set; }

        public SoundManager SoundManager { get; private set; }

        public VibrationManager VibrationManager { get; private set; }

        public ZendeskManager ZendeskManager { get; private set; }

        public AnalyticsManager AnalyticsManager { get; private set; }

        public FacebookManager FacebookManager { get; private set; }

        public LockitManager LockitManager { get; private set; }

        public NativeManager NativeManager { get; private set; }

        public GameStateMachine GameStateMachine { get; private set; }

        /// <summary>
        /// The game's content, from the moment ContentManager has built it; null before.
        /// </summary>
        public ContentModel content { get; private set; }

        /// <summary>
        /// Seconds since the game was created.
        /// </summary>
        public float TimeSinceCreation
        {
            get { return Time.realtimeSinceStartup - creationTime; }
        }

        private void Awake()
        {
            // Set before any manager is added: AddComponent runs each manager's Awake at once, and
            // those Awakes may reach Game.Instance.
            Instance = this;
            creationTime = Time.realtimeSinceStartup;
            // The add order is the order in which the managers' Awake runs. A manager's property
            // is assigned only after its Awake returns, so during Awake a manager sees its own
            // property and those of later managers as null.
            ConfigManager = gameObject.AddComponent<ConfigManager>();
            AssetBundleManager = gameObject.AddComponent<AssetBundleManager>();
            ConnectionManager = gameObject.AddComponent<ConnectionManager>();
            PlayerManager = gameObject.AddComponent<PlayerManager>();
            ContentManager = gameObject.AddComponent<ContentManager>();
            PlayerPreferencesManager = gameObject.AddComponent<PlayerPreferencesManager>();
            QualityManager = gameObject.AddComponent<QualityManager>();
            SplashScreenManager = gameObject.AddComponent<SplashScreenManager>();
            WindowManager = gameObject.AddComponent<WindowManager>();
            FisheryManager = gameObject.AddComponent<FisheryManager>();
            RewardManager = gameObject.AddComponent<RewardManager>();
            RewardedAdsManager = gameObject.AddComponent<RewardedAdsManager>();
            PaymentManager = gameObject.AddComponent<PaymentManager>();
            EquipmentManager = gameObject.AddComponent<EquipmentManager>();
            ClanManager = gameObject.AddComponent<ClanManager>();
            ClanEventManager = gameObject.AddComponent<ClanEventManager>();
            ShortEventManager = gameObject.AddComponent<ShortEventManager>();
            EventManager = gameObject.AddComponent<EventManager>();
            DuelsManager = gameObject.AddComponent<DuelsManager>();
            DuelBoosterManager = gameObject.AddComponent<DuelBoosterManager>();
            AccountManager = gameObject.AddComponent<AccountManager>();
            AchievementManager = gameObject.AddComponent<AchievementManager>();
            BuffManager = gameObject.AddComponent<BuffManager>();
            ChallengesManager = gameObject.AddComponent<ChallengesManager>();
            ChampionshipManager = gameObject.AddComponent<ChampionshipManager>();
            FishCollectionManager = gameObject.AddComponent<FishCollectionManager>();
            FishRankingManager = gameObject.AddComponent<FishRankingManager>();
            FreeRewardManager = gameObject.AddComponent<FreeRewardManager>();
            QuestManager = gameObject.AddComponent<QuestManager>();
            ShopManager = gameObject.AddComponent<ShopManager>();
            LocalShopOffersManager = gameObject.AddComponent<LocalShopOffersManager>();
            OfferPackManager = gameObject.AddComponent<OfferPackManager>();
            MessagesManager = gameObject.AddComponent<MessagesManager>();
            TutorialManager = gameObject.AddComponent<TutorialManager>();
            TimerManager = gameObject.AddComponent<TimerManager>();
            KeyboardManager = gameObject.AddComponent<KeyboardManager>();
            SoundManager = gameObject.AddComponent<SoundManager>();
            VibrationManager = gameObject.AddComponent<VibrationManager>();
            ZendeskManager = gameObject.AddComponent<ZendeskManager>();
            AnalyticsManager = gameObject.AddComponent<AnalyticsManager>();
            FacebookManager = gameObject.AddComponent<FacebookManager>();
            LockitManager = gameObject.AddComponent<LockitManager>();
            NativeManager = gameObject.AddComponent<NativeManager>();
            // Added last, so every manager exists before the state machine wakes.
            GameStateMachine = gameObject.AddComponent<GameStateMachine>();

            // Subscribed after all managers are added, so the handler can reach every one of them.
            ContentManager.contentModelAvailable += OnContentModelAvailable;
        }

        /// <summary>
        /// Every manager exists and has woken by now, so each may subscribe to the others.
        /// </summary>
        private void Start()
        {
            // Managers are told the game has started before LoginState is added, so they are ready
            // when login begins.
            foreach (AbstractGameManager manager in GetComponents<AbstractGameManager>())
            {
                manager.OnGameStarted();
            }
            GameStateMachine.AddState<LoginState>();
        }

        private void OnContentModelAvailable(ContentModel contentModel)
        {
            // Stored before the managers are notified, so each can read content in its handler.
            content = contentModel;
            foreach (AbstractGameManager manager in GetComponents<AbstractGameManager>())
            {
                manager.OnGameModelAvailable();
            }
        }

        /// <summary>
        /// Starts the game over from the login: this game object goes, with its managers and states, and once it has
        /// gone a new one starts as the engine starts the game.
        /// </summary>
        public void Restart(string reason)
        {
            // Destroy takes effect after the current frame's update, so this object and its
            // managers keep running until then.
            Debug.Log("[Game] restart: " + reason);
            restarting = true;
            Destroy(gameObject);
        }

        private void OnDestroy()
        {
            // The manager components still exist in OnDestroy, so each is told to stop before it
            // goes.
            foreach (AbstractGameManager manager in GetComponents<AbstractGameManager>())
            {
                manager.OnGameStopped();
            }

            if (Instance == this)
            {
                Instance = null;
            }

            // Only a Restart spawns a replacement; its Awake runs at once and rebuilds every
            // manager under the same name.
            if (restarting)
            {
                new GameObject(gameObject.name).AddComponent<Game>();
            }
        }
    }
}
