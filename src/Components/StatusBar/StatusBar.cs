using Assets.Code.Model.Championship;
using Assets.Code.Model.Content;
using Assets.Code.Model.Item;
using Assets.Code.Model.Player;
using Assets.Code.Model.Quest;
using Assets.Code.Utils;
using Dallato;
using System.Collections.Generic;

namespace Assets.Code.Components.StatusBar {
    /// <summary>
    /// The bar along the top of a window: the player's level and currencies, badges, and buttons
    /// that ask the window's state to open the profile, the championship, the rankings, PvP or the
    /// shop.
    /// </summary>
    public interface StatusBar {
        event System.Action showPlayerProfile;
        event System.Action showChampionship;
        event System.Action showBiggestFishRanking;
        event System.Action showPvp;
        event System.Action showInAppPurchases;
        event System.Action showScrInAppPurchases;

        void Setup(ContentModel content, PlayerModel playerModel, GameObjectModel collectionsCountModel, IEnumerable<AchievementModel> achievements, IEnumerable<SimpleAmountNotification> unreadInboxMessages, ChampionshipProgressModel championshipProgressNotification, AmountNotification rankingNotification, LevelContentModel currentLevel, LevelContentModel nextLevel);

        bool PvpVisible { get; set; }

        /// <summary>
        /// Where soft currency flies to when it is gained; null when there is no bar.
        /// </summary>
        Widget TargetAnimationSC { get; }

        /// <summary>
        /// Where hard currency flies to when it is gained; null when there is no bar.
        /// </summary>
        Widget TargetAnimationHC { get; }
    }
}
