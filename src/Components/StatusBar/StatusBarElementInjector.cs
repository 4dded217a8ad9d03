/*
 * Wraps a templated status bar element behind the StatusBar interface. Awake pushes the inspector
 * settings for PvP visibility and the close button into the element. Setup data is passed straight
 * through. Each element event is re-raised as this object's own event, so listeners need no
 * reference to the element.
 */
using Assets.Code.Model.Championship;
using Assets.Code.Model.Content;
using Assets.Code.Model.Item;
using Assets.Code.Model.Player;
using Assets.Code.Model.Quest;
using Assets.Code.Utils;
using Assets.Code.View.Elements;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.Components.StatusBar { 
    public class StatusBarElementInjector : Gui.TemplatedInjectors.TemplatedInjector<StatusBarElement>, StatusBar {
        [SerializeField] private bool windowWithCloseButton;
        [SerializeField] private bool showPvpPart = true;
        public event System.Action showPlayerProfile;
        public event System.Action showChampionship;
        public event System.Action showBiggestFishRanking;
        public event System.Action showPvp;
        public event System.Action showInAppPurchases;
        public event System.Action showScrInAppPurchases;

        /// <summary>
        /// Reads and writes the element directly, so setting this after Awake overrides the
        /// serialized showPvpPart.
        /// </summary>
        public bool PvpVisible {
            get { return Component.PvpVisible; }
            set { Component.PvpVisible = value; }
        }
        public Dallato.Widget TargetAnimationSC { get { return Component.TargetAnimationSC; } }
        public Dallato.Widget TargetAnimationHC { get { return Component.TargetAnimationHC; } }

        public void Setup(ContentModel content,
                           PlayerModel playerModel,
                           GameObjectModel collectionsCountModel,
                           IEnumerable<AchievementModel> achievements,
                           IEnumerable<SimpleAmountNotification> unreadInboxMessages,
                           ChampionshipProgressModel championshipProgressNotification,
                           AmountNotification rankingNotification,
                           LevelContentModel currentLevel,
                           LevelContentModel nextLevel) {
            // Passes all nine arguments to the element in the same order; nothing is stored here.
            Component.Setup(content, playerModel, collectionsCountModel, achievements, unreadInboxMessages, championshipProgressNotification, rankingNotification, currentLevel, nextLevel);
        }

        protected override void Awake() {
            base.Awake();
            // These subscriptions forward each element event to this object's matching event; the
            // element's showScInAppPurchases maps to showScrInAppPurchases.
            Component.showPlayerProfile += OnShowPlayerProfile;
            Component.showChampionship += OnShowChampionship;
            Component.showBiggestFishRanking += OnShowBiggestFishRanking;
            Component.showPvp += OnShowPvp;
            Component.showInAppPurchases += OnShowInAppPurchases;
            Component.showScInAppPurchases += OnShowScInAppPurchases;
            // The serialized inspector values are applied only once, here in Awake.
            Component.PvpVisible = showPvpPart;
            Component.WindowWithCloseButton = windowWithCloseButton;
        }

        protected override void OnDestroy() {
            // Only the showPlayerProfile subscribers are cleared before the base cleanup.
            showPlayerProfile = null;
            base.OnDestroy();
        }

        private void OnShowPlayerProfile() {
            // Each handler checks for null because an event with no subscribers is null, and
            // invoking it would throw.
            if (showPlayerProfile != null) {
                showPlayerProfile();
            }
        }

        private void OnShowChampionship() {
            if (showChampionship != null) {
                showChampionship();
            }
        }

        private void OnShowBiggestFishRanking() {
            if (showBiggestFishRanking != null)
                showBiggestFishRanking();
        }

        private void OnShowPvp() {
            if (showPvp != null)
                showPvp();
        }

        private void OnShowInAppPurchases() {
            if (showInAppPurchases != null)
                showInAppPurchases();
        }

        private void OnShowScInAppPurchases() {
            if (showScrInAppPurchases != null)
                showScrInAppPurchases();
        }

    }
}
