/*
 * Stands in for a status bar that has no visible element, meeting the StatusBar interface while
 * doing nothing. Its events are declared but never raised, and Setup ignores all of its arguments.
 */
using Assets.Code.Model.Championship;
using Assets.Code.Model.Content;
using Assets.Code.Model.Item;
using Assets.Code.Model.Player;
using Assets.Code.Model.Quest;
using Assets.Code.Utils;
using Dallato;
using System.Collections.Generic;

namespace Assets.Code.Components.StatusBar {
    public class StubStatusBar : StatusBar {
        public event System.Action showPlayerProfile;
        public event System.Action showChampionship;
        public event System.Action showBiggestFishRanking;
        public event System.Action showPvp;
        public event System.Action showInAppPurchases;
        public event System.Action showScrInAppPurchases;

        public void Setup(ContentModel content, PlayerModel playerModel, GameObjectModel collectionsCountModel, IEnumerable<AchievementModel> achievements, IEnumerable<SimpleAmountNotification> unreadInboxMessages, ChampionshipProgressModel championshipProgressNotificatio, AmountNotification rankingNotification, LevelContentModel currentLevel, LevelContentModel nextLevel) {
        }
        /// <summary>
        /// PvpVisible always reads true, and assignments are discarded.
        /// </summary>
        public bool PvpVisible { get { return true; } set { } }
        /// <summary>
        /// Both animation targets are null, so any code that uses them must handle null.
        /// </summary>
        public Widget TargetAnimationSC { get { return null; } }
        public Widget TargetAnimationHC { get { return null; } }
    }
}
