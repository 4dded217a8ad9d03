using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Gui;
using Assets.Code.Model;
using Assets.Code.Model.Championship;
using Assets.Code.Model.Content;
using Assets.Code.Model.Item;
using Assets.Code.Model.Player;
using Assets.Code.Model.Quest;
using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
    /// <summary>
    /// The status bar of a window: the player's level and soft and hard currency, kept up to date
    /// while set up; a profile badge counting claimable achievements, claimable collections and
    /// unread inbox messages; a ranking badge; and the buttons whose clicks it raises as events.
    /// </summary>
    public class StatusBarElement : MonoBehaviour
    {
        [SerializeField] private TextContent levelText;
        [SerializeField] private TextContent softCurrencyText;
        [SerializeField] private TextContent hardCurrencyText;
        [SerializeField] private TextContent profileNotificationText;
        [SerializeField] private GameObject profileNotification;
        [SerializeField] private TextContent rankingNotificationText;
        [SerializeField] private GameObject rankingNotification;
        [SerializeField] private GameObject pvpPart;
        [SerializeField] private GameObject closeButtonPart;
        [SerializeField] private Widget targetAnimationSC;
        [SerializeField] private Widget targetAnimationHC;
        [SerializeField] private Button profileButton;
        [SerializeField] private Button championshipButton;
        [SerializeField] private Button biggestFishButton;
        [SerializeField] private Button pvpButton;
        [SerializeField] private Button inAppPurchasesButton;
        [SerializeField] private Button scInAppPurchasesButton;

        public event Action showPlayerProfile;
        public event Action showChampionship;
        public event Action showBiggestFishRanking;
        public event Action showPvp;
        public event Action showInAppPurchases;
        public event Action showScInAppPurchases;

        private PlayerModel player;
        private GameObjectModel collectionsCount;
        private List<AchievementModel> achievements = new List<AchievementModel>();
        private List<SimpleAmountNotification> unreadInboxMessages = new List<SimpleAmountNotification>();
        private AmountNotification rankingAmount;
        private readonly List<BaseUpdatableModel> listened = new List<BaseUpdatableModel>();

        /// <summary>
        /// Reads activeSelf, so it reports the part's own flag even when a parent is inactive.
        /// </summary>
        public bool PvpVisible
        {
            get { return pvpPart.activeSelf; }
            set { pvpPart.SetActive(value); }
        }

        public bool WindowWithCloseButton
        {
            set { closeButtonPart.SetActive(value); }
        }

        public Widget TargetAnimationSC
        {
            get { return targetAnimationSC; }
        }

        public Widget TargetAnimationHC
        {
            get { return targetAnimationHC; }
        }

        private void Awake()
        {
            // Clicks are bound once here; Raise skips an event that has no subscribers.
            profileButton.clicked += b => Raise(showPlayerProfile);
            championshipButton.clicked += b => Raise(showChampionship);
            biggestFishButton.clicked += b => Raise(showBiggestFishRanking);
            pvpButton.clicked += b => Raise(showPvp);
            inAppPurchasesButton.clicked += b => Raise(showInAppPurchases);
            scInAppPurchasesButton.clicked += b => Raise(showScInAppPurchases);
        }

        /// <summary>
        /// The content, championship progress and levels are not shown by the bar itself. Null
        /// lists and notifications count as none.
        /// </summary>
        public void Setup(ContentModel content, PlayerModel playerModel, GameObjectModel collectionsCountModel, IEnumerable<AchievementModel> achievements, IEnumerable<SimpleAmountNotification> unreadInboxMessages, ChampionshipProgressModel championshipProgressNotification, AmountNotification rankingNotification, LevelContentModel currentLevel, LevelContentModel nextLevel)
        {
            // Unsubscribes from everything the previous Setup listened to, so a second Setup does
            // not refresh twice per update.
            StopListening();

            player = playerModel;
            collectionsCount = collectionsCountModel;
            // Copied to lists, so later changes to the caller's collections do not change the
            // badge counts.
            this.achievements = achievements != null ? achievements.ToList() : new List<AchievementModel>();
            // Null entries are dropped here, since Refresh reads Amount on each one without a
            // check.
            this.unreadInboxMessages = unreadInboxMessages != null ? unreadInboxMessages.Where(n => n != null).ToList() : new List<SimpleAmountNotification>();
            rankingAmount = rankingNotification;

            // playerModel must not be null: Profile and Resources are read from it here and in
            // Refresh.
            Listen(player.Profile);
            Listen(player.Resources);
            Listen(collectionsCount);
            Listen(rankingAmount);
            this.achievements.ForEach(Listen);
            this.unreadInboxMessages.ForEach(Listen);

            // Refreshes once now, since listening only reacts to later updates.
            Refresh();
        }

        /// <summary>
        /// Null models are skipped, so optional notifications may be passed as null; each model
        /// listened to is kept to be unsubscribed later.
        /// </summary>
        private void Listen(BaseUpdatableModel model)
        {
            if (model != null)
            {
                model.update += Refresh;
                listened.Add(model);
            }
        }

        private void StopListening()
        {
            listened.ForEach(m => m.update -= Refresh);
            listened.Clear();
        }

        /// <summary>
        /// Unsubscribes so that models outliving the bar no longer call Refresh on it.
        /// </summary>
        private void OnDestroy()
        {
            StopListening();
        }

        private void Refresh()
        {
            levelText.Text = player.Profile.Level.ToString();
            softCurrencyText.Text = player.Resources.GetAmount(ResourceType.SOFT_CURRENCY).ToString();
            hardCurrencyText.Text = player.Resources.GetAmount(ResourceType.HARD_CURRENCY).ToString();

            // Example: achievements giving 1 and 1, one unread message amount of 1 and 3
            // collections make a badge of 6.
            int profileAmount = achievements.Sum(a => a.GetAmountNotification())
                + unreadInboxMessages.Sum(n => n.Amount)
                + (collectionsCount != null ? collectionsCount.Amount : 0);
            ShowBadge(profileNotification, profileNotificationText, profileAmount);
            ShowBadge(rankingNotification, rankingNotificationText, rankingAmount != null ? rankingAmount.Amount : 0);
        }

        private static void ShowBadge(GameObject badge, TextContent text, int amount)
        {
            // A total of zero or below hides the badge; its text is still set.
            badge.SetActive(amount > 0);
            text.Text = amount.ToString();
        }

        private static void Raise(Action action)
        {
            // An event with no subscribers is null, so it is checked before it is called.
            if (action != null)
                action();
        }
    }
}
