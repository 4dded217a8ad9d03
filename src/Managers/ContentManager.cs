/*
 * Turns a serialized game model into the linked content objects the game reads, and hands them to
 * listeners a single time. SetupWithContentReply loads the bytes bundled in Resources and, if the
 * server sent a patch, applies it with VCDiffDecoder. It then checks the result's MD5 hex against
 * the server's hash, and only on a match calls UpdateContent. UpdateContent decodes a
 * GameModelCoreMsg and builds each table into content models in dependency order, so later tables
 * can look up earlier ones by id, then fills the shared ContentModel. If that runs on a thread
 * other than the one recorded in Awake, a flag defers the notification to the next Update.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Assets.Code.Enums;
using Assets.Code.Model;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Championship;
using Assets.Code.Model.Content.Clans;
using Assets.Code.Model.Content.Duels;
using Assets.Code.Model.Content.Events;
using Assets.Code.Model.Content.Events.ClanEvents;
using Assets.Code.Model.Content.Events.ShortEvents;
using Assets.Code.Model.Content.Fish;
using Assets.Code.Model.Content.Item.Booster;
using Assets.Code.Model.Content.Item.Buff;
using Assets.Code.Model.Content.Item.ExtendedGear;
using Assets.Code.Model.Content.Item.Gear;
using Assets.Code.Model.Content.Item.Lure;
using Assets.Code.Model.Content.Quest;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Content.Setting;
using Assets.Code.Model.Content.Shop;
using Assets.Code.Model.Content.Tutor;
using Assets.Code.Model.Content.Tutorial;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using UnityEngine;
using AchievementMsg = Assets.Code.Model.Proto.Content.AchievementMsg;
using AssetBundleEntryModel = Assets.Code.Model.AssetBundleEntryModel;
using BoosterMsg = Assets.Code.Model.Proto.Content.BoosterMsg;
using BoosterParamsMsg = Assets.Code.Model.Proto.Content.BoosterParamsMsg;
using BoosterShopItemMsg = Assets.Code.Model.Proto.Content.BoosterShopItemMsg;
using ChallengeContentModel = Assets.Code.Model.ChallengeContentModel;
using ChallengeMsg = Assets.Code.Model.Proto.Content.ChallengeMsg;
using ChallengeRewardsContentModel = Assets.Code.Model.ChallengeRewardsContentModel;
using ChallengeRewardsMsg = Assets.Code.Model.Proto.Content.ChallengeRewardsMsg;
using ExpAnimationMsg = Assets.Code.Model.Proto.Content.ExpAnimationMsg;
using ExtendedGearMsg = Assets.Code.Model.Proto.Content.ExtendedGearMsg;
using ExtendedGearPerkMsg = Assets.Code.Model.Proto.Content.ExtendedGearPerkMsg;
using ExtendedGearShuffleMsg = Assets.Code.Model.Proto.Content.ExtendedGearShuffleMsg;
using ExtendedGearUpgradeMsg = Assets.Code.Model.Proto.Content.ExtendedGearUpgradeMsg;
using FisheryMsg = Assets.Code.Model.Proto.Content.FisheryMsg;
using FishMsg = Assets.Code.Model.Proto.Content.FishMsg;
using FishSizeCategoriesMsg = Assets.Code.Model.Proto.Content.FishSizeCategoriesMsg;
using FreeRewardMsg = Assets.Code.Model.Proto.Content.FreeRewardMsg;
using ShopItemMsg = Assets.Code.Model.Proto.Content.ShopItemMsg;
using InAppPurchasePackMsg = Assets.Code.Model.Proto.Content.InAppPurchasePackMsg;
using InboxMessageMsg = Assets.Code.Model.Proto.Content.InboxMessageMsg;
using LureMsg = Assets.Code.Model.Proto.Content.LureMsg;
using PackMsg = Assets.Code.Model.Proto.Content.PackMsg;
using PredefinedRodMsg = Assets.Code.Model.Proto.Content.PredefinedRodMsg;
using PropertyRedrawPriceMsg = Assets.Code.Model.Proto.Content.PropertyRedrawPriceMsg;
using QualityLevelMsg = Assets.Code.Model.Proto.Content.QualityLevelMsg;
using QuestMsg = Assets.Code.Model.Proto.Content.QuestMsg;
using ResourceIconMsg = Assets.Code.Model.Proto.Content.ResourceIconMsg;
using RewardedAdContentModel = Assets.Code.Model.Content.RewardedAdContentModel;
using RewardMsg = Assets.Code.Model.Proto.Content.RewardMsg;
using RodMsg = Assets.Code.Model.Proto.Content.RodMsg;
using RodPropertyMsg = Assets.Code.Model.Proto.Content.RodPropertyMsg;
using RodModificatorIconMsg = Assets.Code.Model.Proto.Content.RodModificatorIconMsg;
using RodPropertiesBasketMsg = Assets.Code.Model.Proto.Content.RodPropertiesBasketMsg;
using ShortEventBasketMsg = Assets.Code.Model.Proto.Content.ShortEventBasketMsg;
using ShortEventChampionshipTargetMsg = Assets.Code.Model.Proto.Content.ShortEventChampionshipTargetMsg;
using ShortEventChallengeTargetMsg = Assets.Code.Model.Proto.Content.ShortEventChallengeTargetMsg;
using ShortEventIdTargetMsg = Assets.Code.Model.Proto.Content.ShortEventIdTargetMsg;
using ShortEventIntTargetMsg = Assets.Code.Model.Proto.Content.ShortEventIntTargetMsg;
using ShortEventMsg = Assets.Code.Model.Proto.Content.ShortEventMsg;
using ShortEventNoneTargetMsg = Assets.Code.Model.Proto.Content.ShortEventNoneTargetMsg;
using ShortEventPerkTargetMsg = Assets.Code.Model.Proto.Content.ShortEventPerkTargetMsg;
using ShortEventInflictDamageTargetMsg = Assets.Code.Model.Proto.Content.ShortEventInflictDamageTargetMsg;
using ShortEventRankingMsg = Assets.Code.Model.Proto.Content.ShortEventRankingMsg;
using ShortEventRodGetTargetMsg = Assets.Code.Model.Proto.Content.ShortEventRodGetTargetMsg;
using ShortEventRodEvolveTargetMsg = Assets.Code.Model.Proto.Content.ShortEventRodEvolveTargetMsg;
using ShortEventRodRedrawPropertyValueTargetMsg = Assets.Code.Model.Proto.Content.ShortEventRodRedrawPropertyValueTargetMsg;
using ShopCategoryMsg = Assets.Code.Model.Proto.Content.ShopCategoryMsg;
using StoryQuestsGroupMsg = Assets.Code.Model.Proto.Content.StoryQuestsGroupMsg;
using TimedBoosterMsg = Assets.Code.Model.Proto.Content.TimedBoosterMsg;
using TutorialMsg = Assets.Code.Model.Proto.Content.TutorialMsg;
using WindowIntroductionMsg = Assets.Code.Model.Proto.Content.WindowIntroductionMsg;


namespace Assets.Code.Managers {
    /// <summary>
    /// Owns the single ContentModel for the game and keeps two values on it current: the player's
    /// league and the last unlocked fishery. Rewards read these through a shared object.
    /// </summary>
    public class ContentManager : AbstractGameManager {
        /// <summary>
        /// The same instance is passed to listeners and refilled by content.Update on every content
        /// update, so references held elsewhere stay valid.
        /// </summary>
        private readonly ContentModel content = new ContentModel();

        /// <summary>
        /// Subscribers present at the first signal receive the model; SignalContentModelAvailable
        /// then clears the event, so anyone subscribing later is never called.
        /// </summary>
        public event Action<ContentModel> contentModelAvailable;

        /// <summary>
        /// Passed by reference into every RewardContentModel at build time. The two handlers below
        /// update it after content is available, so rewards built earlier see the current league
        /// and fishery ids.
        /// </summary>
        private readonly LastUnlockedFisheryAndLeagueModel lastUnlockedFisheryAndLeague = new LastUnlockedFisheryAndLeagueModel();

        /// <summary>
        /// Set when UpdateContent finishes on a thread other than the main one. Update polls it
        /// each frame and raises the notification on the main thread.
        /// </summary>
        private bool contentUpdated;

        /// <summary>
        /// Identity of the thread that ran Awake, which Unity calls on its main thread.
        /// IsMainThread compares against it.
        /// </summary>
        private int mainThreadHashCode;

        /// <summary>
        /// Subscribed in OnContentUpdated, so it only starts tracking league changes once content
        /// has been signalled.
        /// </summary>
        private void OnLeagueChanged(string leagueId) {
            lastUnlockedFisheryAndLeague.LeagueId = leagueId;
        }

        /// <summary>
        /// Stores only the fishery id, not the model, in the shared object that rewards read.
        /// </summary>
        private void OnLastUnlockedFisheryUpdated(FisheryModel fishery) {
            lastUnlockedFisheryAndLeague.FisheryId = fishery.Id;
        }

        /// <summary>
        /// Builds every content table from the decoded bytes; the statement order is the dependency
        /// order. Each ToDictionary throws ArgumentException on a duplicate id, and each indexer
        /// lookup such as rewards[id] throws KeyNotFoundException on a missing id. Either failure
        /// stops the method before content.Update, so the previously loaded content stays as it was
        /// and no listener is notified.
        /// </summary>
        private void UpdateContent(byte[] model) {
            var tStart = DateTime.Now;
            Debug.Log("updating content...");
            // The whole model is decoded at once; every table below is read from this one message.
            var gameModel = model.DecodeMessage<GameModelCoreMsg>();

            // A flat id-to-value map for A/B options; it is not transformed further and goes
            // straight into content.Update.
            var abOptions = gameModel.abOptions.ToDictionary(msg => msg.id, msg => msg.value);
            // Asset bundle templates are registered statically here, before any content model is
            // constructed.
            AssetBundleEntryModel.SetupTemplates(gameModel.assetBundleEntries.ToDictionary(a => a.id, AssetBundleEntryModel.Create));

            // One inner dictionary per pack element type, keyed by item id. Every table that can
            // appear in a pack writes into its slot below, and PackContentModel and booster params
            // read from it afterwards. Writes use the indexer, so a repeated id within a slot
            // replaces the earlier entry instead of throwing.
            var packElements = new Dictionary<PackElementType, Dictionary<string, PackElementContentModel>>
                               {
                                   {PackElementType.BOOSTER, new Dictionary<string, PackElementContentModel>()},
                                   {PackElementType.GEAR, new Dictionary<string, PackElementContentModel>()},
                                   {PackElementType.LURE, new Dictionary<string, PackElementContentModel>()},
                                   {PackElementType.BUFF, new Dictionary<string, PackElementContentModel>()},
                                   {PackElementType.RESOURCE, new Dictionary<string, PackElementContentModel>()},
                                   {PackElementType.TIMED_BOOSTER, new Dictionary<string, PackElementContentModel>()},
                                   {PackElementType.PREMIUM_GEAR, new Dictionary<string, PackElementContentModel>()},
                                   {PackElementType.ROD, new Dictionary<string, PackElementContentModel>()},
                               };

            // Only the first settings row is used; an empty settings table throws here. The same
            // object is given the finished content at the end of this method via settings.Update.
            var settings = new SettingsContentModel(gameModel.settingsTable[0]);

            // Fish come first because perks, lures, fisheries, quests and achievements all resolve
            // fish by id.
            var allFish = gameModel.fishTable.ToDictionary(fish => fish.id, fish => new FishContentModel(fish, settings));

            // Gear is built in three layers: perks need fish, upgrades need perks, and gears need
            // perks, upgrades and shuffles.
            IDictionary<string, ExtendedGearPerkContentModel> extendedGearPerks =
                gameModel.extendedGearPerkTable.ToDictionary(r => r.id, r => new ExtendedGearPerkContentModel(r, allFish));

            IDictionary<string, ExtendedGearShuffleContentModel> gearShuffles =
                gameModel.extendedGearShuffleTable.ToDictionary(s => s.id, s => new ExtendedGearShuffleContentModel(s));

            IDictionary<string, ExtendedGearUpgradeContentModel> gearUpgrades =
                gameModel.extendedGearUpgradeTable.ToDictionary(upgrade => upgrade.id, upgrade => new ExtendedGearUpgradeContentModel(upgrade, extendedGearPerks));

            var gears = gameModel.extendedGearTable.ToDictionary(gear => gear.id, gear => new ExtendedGearContentModel(gear, extendedGearPerks, gearUpgrades, gearShuffles));

            // Each gear gets a wrapper in the GEAR slot and, in the next statement, a separate
            // wrapper in the PREMIUM_GEAR slot under the same id.
            gears.Values.ForEach(gear => packElements[PackElementType.GEAR][gear.Id] = new ExtendedGearPackElementContentModel(gear));

            gears.Values.ForEach(gear => packElements[PackElementType.PREMIUM_GEAR][gear.Id] = new ExtendedGearPackElementContentModel(gear));

            // Lure upgrades stay as raw messages; LureContentModel resolves them itself.
            IDictionary<string, LureUpgradeMsg> lureUpgrades = gameModel.lureUpgradeTable.ToDictionary(upgrade => upgrade.id, upgrade => upgrade);

            IDictionary<string, LureContentModel> lures = gameModel.lureTable.ToDictionary(lure => lure.id, lure => new LureContentModel(allFish, lure, lureUpgrades, settings));

            lures.Values.ForEach(lure => packElements[PackElementType.LURE][lure.Id] = new LurePackElementContentModel(lure));

            IDictionary<string, FishSizeCategoryContentModel> fishSizeCategories =
                gameModel.fishSizeCategoriesTable.ToDictionary(category => category.id, category => new FishSizeCategoryContentModel(category));

            // Resource icons have no content dictionary of their own; they exist only as RESOURCE
            // pack elements keyed by icon id.
            gameModel.resourceIconTable.ForEach(icon => packElements[PackElementType.RESOURCE][icon.id] = new ResourcePackElementContentModel(icon));

            IDictionary<string, BuffContentModel> buffs = gameModel.buffTable.ToDictionary(buff => buff.id, buff => new BuffContentModel(buff));

            buffs.Values.ForEach(buff => packElements[PackElementType.BUFF][buff.Id] = new BuffPackElementContentModel(buff));

            IDictionary<string, TutorAssetBundleContentModel> characters =
                gameModel.charactersAssetsTable.ToDictionary(character => character.id, character => new TutorAssetBundleContentModel(character));

            // Filled in the loop below with Add, which throws on a duplicate fishery id.
            var fisheries = new Dictionary<string, FisheryContentModel>(); // ID -> model
            // A sorted copy of the fishery table. The loop below uses its indexes, and the second
            // pass over fisheries later in this method walks it again in the same order.
            var tutorialFisheries = new List<FisheryMsg>(gameModel.fisheryTable);
            // After sorting, each fishery's index is its position by order value. For example,
            // orders 5, 2 and 9 give index 0 to order 2, index 1 to order 5 and index 2 to order
            // 9. List.Sort is not stable, so fisheries with equal order values can end up in
            // either order.
            tutorialFisheries.Sort((f1, f2) => f1.order.CompareTo(f2.order));

            for (var fisheryIndex = 0; fisheryIndex < tutorialFisheries.Count; fisheryIndex++) {
                FisheryMsg m = tutorialFisheries[fisheryIndex];
                // Fisheries are created before rewards exist; rewards, size categories and quest
                // groups are attached by UpdateWithRewards further down.
                fisheries.Add(m.id, new FisheryContentModel(gears, allFish, lures, m, fisheryIndex));
            }

            IDictionary<string, PropertyRedrawPriceContentModel> propertyRedrawPrices = gameModel.propertyRedrawPriceTable.ToDictionary(p => p.id, p => new PropertyRedrawPriceContentModel(p));

            IDictionary<string, RodModificatorIconContentModel> rodModificatorIcons =
                gameModel.rodModificatorIconsTable.ToDictionary(e => e.id, e => new RodModificatorIconContentModel(e) );

            // Each rod property is paired with the redraw price that has the same id.
            IDictionary<string, RodPropertyContentModel> rodProperties = gameModel.rodPropertiesTable.ToDictionary(r => r.id, r =>
            {
                PropertyRedrawPriceContentModel rp;
                propertyRedrawPrices.TryGetValue(r.id, out rp);

                // When the property has no matching price, the error is logged and the first price
                // entry enumerated from the dictionary is used instead. First throws
                // InvalidOperationException if the price table is empty.
                if (rp == null) {
                    Debug.LogError("No property redraw price for id: "+ r.id);
                    rp = propertyRedrawPrices.First().Value;
                    return new RodPropertyContentModel(r, rp, rodModificatorIcons);
                }

                return new RodPropertyContentModel(r, rp, rodModificatorIcons);
            });

            // Baskets stay as raw messages and are resolved inside RodContentModel.
            IDictionary<string, RodPropertiesBasketMsg> rodPropertiesBaskets = gameModel.rodPropertiesBasketTable.ToDictionary(r => r.id, r => r);

            // Rods look up fisheries, so they must come after the fishery loop.
            IDictionary<string, RodContentModel> rods = gameModel.rodsTable.ToDictionary(r => r.id,
                                                                                               r => new RodContentModel(r, fisheries, rodProperties, rodPropertiesBaskets ));

            // Predefined rods are built against the standard rods only, because rods does not yet
            // contain them at this point.
            IDictionary<string, PredefinedRodContentModel> predefinedRods = gameModel.predefinedRodTable.ToDictionary(
                r => r.id, r => new PredefinedRodContentModel(r, rods, rodProperties));

            // Predefined rods are stored in the rods dictionary under their own ids. An id that is
            // already used by a standard rod replaces that rod.
            predefinedRods.ForEach(entry => rods[entry.Key] = entry.Value);

            // Runs after the merge, so the ROD slot holds both standard and predefined rods.
            rods.Values.ForEach(rod => packElements[PackElementType.ROD][rod.Id] = new RodPackElementContentModel(rod));

            // Booster params need lures, fisheries and predefined rods. They are linked to pack
            // elements later, with UpdatePackElements, because packs themselves need
            // boosterParams.
            IDictionary<string, BoosterParamsContentModel> boosterParams = gameModel.boosterParamsTable.ToDictionary(
                param => param.id, param => new BoosterParamsContentModel(param, lures, fisheries, predefinedRods));

            IDictionary<string, BoosterContentModel> boosters = gameModel.boosterTable.ToDictionary(booster => booster.id, booster => new BoosterContentModel(booster, boosterParams));

            boosters.Values.ForEach(booster => packElements[PackElementType.BOOSTER][booster.Id] = new BoosterPackElementContentModel(booster));

            // Timed boosters are kept as a list. Their ids are not checked for duplicates here,
            // and a repeated id overwrites its TIMED_BOOSTER slot.
            List<TimedBoosterContentModel> timedBoosters =
                gameModel.timedBoosterTable.ConvertAll(b => new TimedBoosterContentModel(b, boosterParams));

            timedBoosters.ForEach(booster => packElements[PackElementType.TIMED_BOOSTER][booster.Id] = new TimedBoosterPackElementContentModel(booster));

            IDictionary<string, QuestMsg> storyQuests = gameModel.storyQuestTable.ToDictionary(quest => quest.id, quest => quest);

            // By this point all eight pack element slots are filled, so every pack can resolve its
            // elements.
            IDictionary<string, PackContentModel> packs = gameModel.packTable.ToDictionary(pack => pack.id, pack => new PackContentModel(pack, packElements, boosterParams));

            // Collects the pack of each random-lures element. The cast throws InvalidCastException
            // if such an element's Pack is not a RandomLuresPackElementContentModel, and the
            // HashSet keeps each pack once.
            var randomLurePacks = new HashSet<RandomLuresPackElementContentModel>();
            packs.Values.ForEach(p =>
            {
                p.RandomLuresElementModels.ForEach(l => randomLurePacks.Add((RandomLuresPackElementContentModel) l.Pack));
            });

            // Every reward shares lastUnlockedFisheryAndLeague, which the event handlers keep
            // current after content is signalled.
            IDictionary<string, RewardContentModel> rewards = gameModel.rewardTable.ToDictionary(reward => reward.id, reward => new RewardContentModel(reward, packs, lastUnlockedFisheryAndLeague));

            packs.Values.ForEach(p =>
            {
                p.RandomLuresElementModels.ForEach(l => randomLurePacks.Add((RandomLuresPackElementContentModel) l.Pack));
            });

            // Quest groups need rewards, so they are built after them and before the fishery pass
            // that reads them.
            IDictionary<string, StoryQuestsGroupContentModel> storyQuestGroups = gameModel.storyQuestsGroupTable.ToDictionary(
                group => group.id, group => new StoryQuestsGroupContentModel(group, allFish, rewards, fishSizeCategories, characters, storyQuests));

            // This second pass uses the same sorted order to give each fishery its rewards, size
            // categories and quest groups, none of which existed when the fisheries were created.
            foreach (FisheryMsg m in tutorialFisheries) {
                fisheries[m.id].UpdateWithRewards(rewards, m, fishSizeCategories, storyQuestGroups);
            }

            // Uses only the first clan settings row, with the clan chest table and rewards
            // resolved by id.
            var clansSettings = new ClanSettingsContentModel(gameModel.clanSettingsTable[0], gameModel.clanChestTable, rewards);

            // Booster params link to pack elements only now, after packs and rewards exist. Each
            // one also receives the full boosterParams map.
            boosterParams.Values.ForEach(param => param.UpdatePackElements(packElements, boosterParams));

            // Achievement quests are built before achievements, which resolve them by id.
            IDictionary<string, AchievementQuestContentModel> achievementQuests = gameModel.achievementQuestTable.ToDictionary(
                achievement => achievement.id, achievement => new AchievementQuestContentModel(rewards, fishSizeCategories, allFish, achievement));

            IDictionary<string, AchievementContentModel> achievements =
                gameModel.achievementTable.ToDictionary(achievement => achievement.id,
                                                        achievement => new AchievementContentModel(rewards, achievementQuests, achievement));

            IDictionary<string, ChampionshipRewardsContentModel> championshipRewards =
                gameModel.championshipRewardsTable.ToDictionary(msg => msg.id, msg => new ChampionshipRewardsContentModel(rewards, msg));

            IDictionary<string, InAppPurchaseShopItemContentModel> inAppPacks = gameModel.inAppTable.ToDictionary(
                pack => pack.id, pack => new InAppPurchaseShopItemContentModel(pack, rewards));

            // Standard items are cast to the base type so booster shop items can share the
            // dictionary. A booster shop item whose id matches a standard item replaces that item,
            // while allBoostersInShop keeps only the booster items.
            var shopItems = gameModel.shopItemTable.ToDictionary(item => item.id, item => (ShopItemContentModel) new StandardShopItemContentModel(item, rewards));
            var allBoostersInShop = new Dictionary<string, BoosterShopItemContentModel>();
            gameModel.boosterShopItemTable.ForEach(b =>
            {
                var m = new BoosterShopItemContentModel(b, rewards) {ShopItemType = ShopItemType.BOOSTER };
                shopItems[b.id] = m;
                allBoostersInShop[b.id] = m;
            });
            // Categories resolve their items from shopItems, so they must follow both item tables.
            List<ShopCategoryContentModel> shopCategories =
                gameModel.shopCategoriesTable.ConvertAll(category => new ShopCategoryContentModel(category, shopItems));
            // Sorting without a comparer relies on the category model's own comparison, and throws
            // InvalidOperationException if the model is not comparable.
            shopCategories.Sort();

            Dictionary<string, FreeRewardContentModel> freeRewards = gameModel.freeRewardTable.ToDictionary(
                reward => reward.id, reward => new FreeRewardContentModel(reward));

            Dictionary<string, TutorialContentModel> tutorials = gameModel.tutorialTable.ToDictionary(
                tutorial => tutorial.id, tutorial => new TutorialContentModel(tutorial));

            // Leagues are ordered by the minimum of their point range before ranks are assigned.
            var leagueData = new List<LeagueMsg>(gameModel.leagueTable);
            leagueData.Sort((l1, l2) => l1.pointRange.min.CompareTo(l2.pointRange.min));

            // Ranks are 1-based by position in the sorted list, and only the last league is
            // flagged as the top. For example, minimums 0, 500 and 100 give 0 rank 1, 100 rank 2
            // and 500 rank 3 flagged last. The minimal fishery is looked up only when it is
            // specified and is null otherwise. A missing fishery or winReward id throws.
            var leagues = leagueData.Select((msg, i) => new LeagueContentModel(msg, msg.minimalFisherySpecified ? fisheries[msg.minimalFishery] : null, i + 1, i + 1 == leagueData.Count, rewards[msg.winReward])).ToList();

            // Uses only the first duel settings row.
            var duelSettings = new DuelSettingsModel(gameModel.duelSettingsTable[0]);

            // Each level's reward is resolved by rewardId; an unknown id throws.
            var gameLevels = gameModel.levelTable.ToDictionary(msg => msg.id, msg => new LevelContentModel(msg, rewards[msg.rewardId]));

            List<QualityLevelContentModel> qualityLevels = gameModel.qualityLevelTable.ConvertAll(msg => new QualityLevelContentModel(msg));

            List<ExpAnimationContentModel> expAnimations = gameModel.expAnimations.ConvertAll(msg => new ExpAnimationContentModel(msg));

            // The rate-us reward id comes from the same first settings row used above.
            RewardContentModel rateUsReward = rewards[gameModel.settingsTable[0].rateUsReward];

            List<LockFeatureContentModel> lockFeatureList = gameModel.lockFeatureTable.ConvertAll(msg => new LockFeatureContentModel(msg));

            // These four lookup tables are keyed by int ids rather than strings, and are passed on
            // unchanged.
            Dictionary<int, CountryContentModel> countryList = gameModel.countryList.ToDictionary(c => c.id, c => new CountryContentModel(c));
            Dictionary<int, ClanAvatarContentModel> clanAvatarList = gameModel.clanAvatarTable.ToDictionary(c => c.id, c => new ClanAvatarContentModel(c));
            Dictionary<string, InboxMessageModel> inboxList = gameModel.inboxTable.ToDictionary(c => c.id, c => new InboxMessageModel(c));
            Dictionary<int, LanguageContentModel> languageList = gameModel.languageList.ToDictionary(c => c.id, c => new LanguageContentModel(c));


            // Each clan league is paired with the first prestige points row that has the same id;
            // First throws if none exists. The result is keyed by the model's Id.
            var allClanEventLeagues = gameModel.clanLeagues.Select(c => new ClanLeagueContentModel(c, gameModel.prestigePointsTable.First(p=>p.id == c.id))).ToDictionary(c => c.Id, c => c);

            IDictionary<string, ClanEventContentModel> clanEvents = gameModel.clanEvents.ToDictionary(c => c.id, c => new ClanEventContentModel(c, rewards, allClanEventLeagues));

            // Every goal of every target row in every short event target table becomes one goal
            // model. It carries the row's id, a fixed type string for its table, and the row's
            // conditions. A row with three goals therefore adds three entries.
            var shortEventGoals = new List<ShortEventGoalContentModel>();
            gameModel.seGetResourceTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventIdGoalContentModel(t.id, "GET_RESOURCE", ShortEventIdGoalTarget.Resource, g, t.conditions))));
            gameModel.seBoosterTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventIdGoalContentModel(t.id, "BOOSTER", ShortEventIdGoalTarget.Booster, g, t.conditions))));
            gameModel.seChampionshipTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventChampionshipGoalContentModel(t.id, "CHAMPIONSHIP", g, t.conditions))));
            gameModel.seDuelStreakTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventIntGoalContentModel(t.id, "DUEL_STREAK", ShortEventIntGoalTarget.Streak, g, t.conditions))));
            gameModel.seDuelTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventBoolGoalContentModel(t.id, "DUEL", g, t.conditions))));
            gameModel.seFishFisheryTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventIdGoalContentModel(t.id, "FISH_FISHERY", ShortEventIdGoalTarget.Fishery, g, t.conditions))));
            gameModel.seFishRarityTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventIdGoalContentModel(t.id, "FISH_RARITY", ShortEventIdGoalTarget.FishRarity, g, t.conditions))));
            gameModel.seFishTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventIdGoalContentModel(t.id, "FISH", ShortEventIdGoalTarget.Fish, g, t.conditions))));
            gameModel.seGetBuffTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventIdGoalContentModel(t.id, "GET_BUFF", ShortEventIdGoalTarget.Buff, g, t.conditions))));
            gameModel.seLureFuseFisheryTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventIdGoalContentModel(t.id, "LURE_FUSION_FISHERY", ShortEventIdGoalTarget.Fishery, g, t.conditions))));
            gameModel.seLureFuseLevelTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventIntGoalContentModel(t.id, "LURE_FUSION_LEVEL", ShortEventIntGoalTarget.Level, g, t.conditions))));
            gameModel.seLureFuseRarityTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventIdGoalContentModel(t.id, "LURE_FUSION_RARITY", ShortEventIdGoalTarget.FishRarity, g, t.conditions))));
            gameModel.seLureFuseTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventIdGoalContentModel(t.id, "LURE_FUSION", ShortEventIdGoalTarget.Lure, g, t.conditions))));
            gameModel.seLureGetRarityTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventIdGoalContentModel(t.id, "LURE_GET_RARITY", ShortEventIdGoalTarget.FishRarity, g, t.conditions))));
            gameModel.seLureGetTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventIdGoalContentModel(t.id, "LURE_GET", ShortEventIdGoalTarget.Lure, g, t.conditions))));
            gameModel.sePerkFishRarityTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventIdGoalContentModel(t.id, "PERK_RARITY", ShortEventIdGoalTarget.FishRarity, g, t.conditions))));
            gameModel.sePerkFishTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventIdGoalContentModel(t.id, "PERK_FISH", ShortEventIdGoalTarget.Fish, g, t.conditions))));
            gameModel.sePerkGearTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventIdGoalContentModel(t.id, "PERK_GEAR", ShortEventIdGoalTarget.ExtendedGear, g, t.conditions))));
            gameModel.sePerkTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventPerkGoalContentModel(t.id, "PERK", g, t.conditions))));
            gameModel.seUseBuffTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventIdGoalContentModel(t.id, "USE_BUFF", ShortEventIdGoalTarget.Buff, g, t.conditions))));
            gameModel.seClanChestOpenTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventIdGoalContentModel(t.id, "CLAN_CHEST_OPEN", ShortEventIdGoalTarget.ClanChest, g, t.conditions))));
            gameModel.seClanHookGainTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventNoneGoalContentModel(t.id, "CLAN_HOOK_GAIN", g, t.conditions))));
            gameModel.seClanJoinTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventNoneGoalContentModel(t.id, "CLAN_JOIN", g, t.conditions))));
            gameModel.seLureDonateTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventNoneGoalContentModel(t.id, "LURE_DONATE", g, t.conditions))));
            gameModel.seLureDonateIdTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventIdGoalContentModel(t.id, "LURE_DONATE_ID", ShortEventIdGoalTarget.Lure, g, t.conditions))));
            gameModel.seLureDonateRarityTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventIdGoalContentModel(t.id, "LURE_DONATE_RARITY", ShortEventIdGoalTarget.FishRarity, g, t.conditions))));
            gameModel.seChallengeTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventChallengeGoalContentModel(t.id, "CHALLENGE", g, t.conditions))));
            gameModel.seRodGetTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventNoneGoalContentModel(t.id, "ROD_GET", g, t.conditions))));
            gameModel.seRodEvolveTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventNoneGoalContentModel(t.id, "ROD_EVOLVE", g, t.conditions))));
            gameModel.seRodRedrawPropertyValueTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventNoneGoalContentModel(t.id, "ROD_REDRAW_PROPERTY_VALUE", g, t.conditions))));
            gameModel.seDamageInflictedTargetTable.ForEach(t => t.goals.ForEach(g => shortEventGoals.Add(new ShortEventNoneGoalContentModel(t.id, "DAMAGE_INFLICTED", g, t.conditions))));

            // Rankings are resolved against rewards once and shared by every short and fishery
            // event below.
            List<ShortEventRankingContentModel> shortEventsRankings =
                gameModel.shortEventRankingTable.ConvertAll(msg => new ShortEventRankingContentModel(msg, rewards));

            // Filled through the indexer, so a duplicate basket id keeps the last row instead of
            // throwing as ToDictionary would.
            var allBasketsDict = new Dictionary<string, ShortEventBasketMsg>();
            foreach (ShortEventBasketMsg b in gameModel.shortEventBasketTable) {
                allBasketsDict[b.id] = b;
            }

            // Groups the flat goal list by TargetId. For example, rows with id X in two different
            // target tables yield one list for X holding goals from both.
            var allGoalsDict = new Dictionary<string, List<ShortEventGoalContentModel>>();
            foreach (ShortEventGoalContentModel g in shortEventGoals) {
                if (!allGoalsDict.ContainsKey(g.TargetId)) {
                    allGoalsDict.Add(g.TargetId, new List<ShortEventGoalContentModel>());
                }
                allGoalsDict[g.TargetId].Add(g);
            }


            // Short events and fishery events go into one list of the common base type, short
            // events first. Both kinds share the baskets, thresholds, rankings and grouped goals
            // built above.
            List<EventContentModel> events =
                    gameModel.shortEventTable.ConvertAll(
                        msg => new ShortEventContentModel(msg, allBasketsDict, gameModel.shortEventThresholdTable, rewards, shortEventsRankings, allGoalsDict)).Cast
                        <EventContentModel>().ToList();
            events.AddRange(gameModel.fisheryEventTable
                .ConvertAll(msg => new FisheryEventContentModel(msg, allBasketsDict, gameModel.shortEventThresholdTable, rewards, shortEventsRankings, allGoalsDict)).Cast
                <EventContentModel>().ToList());


            // Shop bundles take the payment manager from Game at build time.
            IDictionary<string, ShopBundleContentModel> shopBundles = gameModel.shopBundleTable.ToDictionary(msg => msg.id, msg => new ShopBundleContentModel(msg, rewards, Game.PaymentManager));

            // Offer packs resolve bundles by id, so they come after shopBundles.
            IDictionary<string, OfferPackContentModel> offerPacks = gameModel.offerPackTable.ToDictionary(msg => msg.id, msg => new OfferPackContentModel(msg, shopBundles));

            List<DuelChatItemContentModel> chat = gameModel.duelChatTable.Select(c => new DuelChatItemContentModel(c)).ToList();

            // Challenge rewards are built from each row's rewards field resolved against the
            // reward table.
            IDictionary<string, ChallengeRewardsContentModel> challengeRewards = gameModel.challengeRewardsTable.ToDictionary(c => c.id, c => new ChallengeRewardsContentModel(c.rewards, rewards));

            // Each challenge needs its rewards entry and its shop bundle; a missing id for either
            // throws KeyNotFoundException.
            Dictionary<string, ChallengeContentModel> challenges = gameModel.challengeTable.ToDictionary(c => c.id, c => new ChallengeContentModel(c, challengeRewards[c.rewardsId], shopBundles[c.shopBundleId]));

            // Rewarded ads are created through a factory that is given the rewarded ads manager
            // from Game.
            Dictionary<string, RewardedAdContentModel> rewardedAds =
                gameModel.rewardedAdsTable.ToDictionary(r => r.id, r => RewardedAdContentModel.Create(Game.RewardedAdsManager, r, rewards));

            Dictionary<string, WindowIntroductionContentModel> windowIntroductionList = gameModel.windowIntroductionTable.ToDictionary(w => w.id, w => new WindowIntroductionContentModel(w));

            List<StarsPerRarityPerLevelContentModel> starsPerRarityList = gameModel.starsPerLevelPerRarityTable.Select(s => new StarsPerRarityPerLevelContentModel(s)).ToList();

            Dictionary<string, UI_DisableElementContentModel> disableElementList = gameModel.disable.ToDictionary(d => d.id, d => new UI_DisableElementContentModel(d));

            Dictionary<string, InAppPurchasePackPriceContentModel> inAppPacksPrice = gameModel.inAppPurchasePacksPriceTable.ToDictionary(e => e.id, e => new InAppPurchasePackPriceContentModel(e));

            // Icon entries stay as raw messages, keyed by id.
            var iconsList = gameModel.iconAssetBundleEntries.ToDictionary(e => e.id, e => e);

            // All tables are handed over in one call, so the shared content only changes once
            // everything above has succeeded.
            content.Update(allFish, fisheries, gears, lures, boosters, fishSizeCategories, rewards, packElements,
                          achievements, championshipRewards, buffs, freeRewards, tutorials, settings,
                          shopCategories, inAppPacks, qualityLevels, leagues, duelSettings, timedBoosters,
                          extendedGearPerks, gameLevels, expAnimations, rateUsReward, lockFeatureList, events,
                          shortEventGoals, shopBundles, offerPacks, rewardedAds,
                          abOptions, chat, windowIntroductionList, starsPerRarityList, clansSettings, countryList,
                          clanAvatarList, inboxList, disableElementList, languageList, iconsList, challenges,
                          rods, rodProperties, allBoostersInShop, clanEvents, inAppPacksPrice, allClanEventLeagues);

            // Settings were created before the other tables existed; they are given the filled
            // content only now.
            settings.Update(content);
            Debug.Log("content update took: "+ (DateTime.Now - tStart).TotalSeconds);

            // Listeners are notified directly on the main thread. Otherwise only the flag is set,
            // and Update picks it up on the next frame.
            if (IsMainThread) {
                OnContentUpdated();
            } else {
                contentUpdated = true;
            }
        }

        /// <summary>
        /// Unity calls Awake on its main thread, so this records the thread that IsMainThread
        /// treats as main.
        /// </summary>
        private void Awake() {
            mainThreadHashCode = Thread.CurrentThread.GetHashCode();
        }

        /// <summary>
        /// Compares the hash code of the current thread with the one recorded in Awake.
        /// </summary>
        private bool IsMainThread { get { return mainThreadHashCode == Thread.CurrentThread.GetHashCode(); } }

        /// <summary>
        /// Runs every frame on the main thread. It delivers a notification deferred by an
        /// UpdateContent call that finished on another thread.
        /// </summary>
        private void Update() {
            if (contentUpdated) {
                OnContentUpdated();
            }
        }

        private void OnContentUpdated() {
            // The flag is cleared first so the next Update does not signal again.
            contentUpdated = false;
            SignalContentModelAvailable();
            // Handlers are attached only after the signal, so league and fishery changes are
            // tracked from that point on.
            Game.FisheryManager.lastUnlockedFisheryUpdatedEvent += OnLastUnlockedFisheryUpdated;
            Game.PlayerManager.leagueChangedEvent += OnLeagueChanged;
        }

        /// <summary>
        /// Reads the TextAsset named "model" from Resources and returns its bytes, or null when the
        /// asset is absent. The asset is unloaded again straight after reading.
        /// </summary>
        private static byte[] GetCachedContent() {
            var textAsset = Resources.Load("model", typeof (TextAsset)) as TextAsset;
            var bytes = textAsset != null ? textAsset.bytes : null;
            Resources.UnloadAsset(textAsset);
            return bytes;
        }

        /// <summary>
        /// Returns an empty string when no bundled model exists, and otherwise the same hex MD5
        /// that SetupWithContentReply compares against the server's hash.
        /// </summary>
        public static String GetCachedContentHash() {
            byte[] content = GetCachedContent();
            if (content == null) {
                return "";
            }
            return ComputeHash(content);
        }

        /// <summary>
        /// Produces lowercase hex, two characters per byte. MD5's 16 bytes therefore give a
        /// 32-character string, and a byte 0x0A becomes "0a".
        /// </summary>
        private static string ComputeHash(byte[] data) {
            MD5 md5 = MD5.Create();
            byte[] hash = md5.ComputeHash(data);
            var sb = new StringBuilder();
            foreach (byte t in hash) {
                sb.Append(t.ToString("x2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The bundled model serves as the source that the server's patch is applied to. A null
        /// patch means the bundled model is used unchanged. In both cases the result must hash to
        /// hashFromServer before UpdateContent runs.
        /// </summary>
        internal void SetupWithContentReply(byte[] patch, String hashFromServer) {
            byte[] targetFile;
            byte[] dict = GetCachedContent();
            if (patch != null) {
                var tStart = DateTime.Now;
                Debug.Log("Patching game model. Patch size: " + patch.Length + " bytes");
                var patchedContentStream = new MemoryStream();
                // Decodes the patch against the bundled bytes and writes the reconstructed model
                // into the memory stream.
                VCDiffDecoder.Decode(dict, patch, patchedContentStream);
                targetFile = patchedContentStream.ToArray();
                Debug.Log("patching took: "+ (DateTime.Now - tStart).TotalSeconds);
            }
            else {
                Debug.Log("Using cached model");
                // ToArray gives a separate array, so UpdateContent never works on the array
                // returned from the resource.
                targetFile = dict.ToArray();
            }

            string hashOfPatchedModel = ComputeHash(targetFile);
            Debug.Log("Server model hash: " + hashFromServer + " our hash: " + hashOfPatchedModel);
            // The comparison is an exact string match, so the server hash must be the same
            // lowercase hex form that ComputeHash produces. A mismatch throws before any content
            // is changed.
            if (hashOfPatchedModel != hashFromServer) {
                throw new Exception("hash from server doesn't correspond to local");
            }
            UpdateContent(targetFile);
        }

        /// <summary>
        /// Passes the shared content to the current subscribers. Nothing happens if no one has
        /// subscribed.
        /// </summary>
        private void SignalContentModelAvailable() {
            if (contentModelAvailable == null) {
                return;
            }

            contentModelAvailable(content);
            // we can send it only once
            contentModelAvailable = null;
        }
    }
}
