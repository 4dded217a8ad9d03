/*
 * Holds the game's content tables and answers lookups over them: fish, fisheries, lures, gear,
 * boosters, rewards, shop items, leagues, events, clan data and more. Update must run before any
 * getter is used, because every field starts out null and Update is the only place that fills
 * them. Update stores each table the caller passes in. It also builds indexed or sorted forms of
 * some of them, clears the cached fish list and links related objects to each other. It then lets
 * the short event goals set themselves up against this model. Getters either index a dictionary
 * directly or search a collection. Some return null or a supplied default when nothing matches;
 * others throw.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.Content.Duels;
using Assets.Code.Model.Content.Events;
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
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using UnityEngine;
using Assets.Code.Model.Content.Championship;
using Assets.Code.Model.Content.Events.ClanEvents;
using Assets.Code.Model.Content.Tutorial;
using Assets.Code.Model.Content.Clans;
using Assets.Code.Model.Content.Events.ShortEvents;

namespace Assets.Code.Model.Content
{
    public class ContentModel
    {

        private Dictionary<string, FishContentModel> fish;
        private IDictionary<string, FisheryContentModel> fisheries;
        private IDictionary<string, ExtendedGearContentModel> extendedGearSets;
        private IDictionary<string, LureContentModel> lures;
        private IDictionary<string, BoosterContentModel> boosters;
        private IDictionary<string, FishSizeCategoryContentModel> fishSizeCategories;
        private IDictionary<string, RewardContentModel> rewards;
        /// <summary>
        /// Two-level table: first keyed by pack element type, then by element id, so a lookup needs
        /// both keys.
        /// </summary>
        private Dictionary<PackElementType, Dictionary<string, PackElementContentModel>> packElements;
        private IDictionary<string, AchievementContentModel> achievements;
        private IDictionary<string, ChampionshipRewardsContentModel> championshipRewards;
        private IDictionary<string, BuffContentModel> buffs;
        private Dictionary<BuffType, BuffContentModel> defaultBuffsByType;
        private Dictionary<string, FreeRewardContentModel> freeRewards;
        private Dictionary<string, TutorialContentModel> tutorials;
        private SettingsContentModel settings;
        private ICollection<ShopCategoryContentModel> shopCategoryContentModels;
        private IDictionary<string, InAppPurchaseShopItemContentModel> inAppPurchaseContentModels;
        private ICollection<QualityLevelContentModel> qualityLevels;
        /// <summary>
        /// Built in Update from the league list, keyed by league Id.
        /// </summary>
        private Dictionary<string, LeagueContentModel> idToLeague;
        private DuelSettingsModel duelSettings;
        /// <summary>
        /// The same timed boosters are kept twice: this list in the caller's order for
        /// TimeBoosters, and an id-keyed dictionary for GetTimedBooster.
        /// </summary>
        private List<TimedBoosterContentModel> timeBoosters;
        private Dictionary<string, TimedBoosterContentModel> idToTimeBoosters;
        private IDictionary<string, ExtendedGearPerkContentModel> extendedGearPerks;
        private Dictionary<string, LevelContentModel> levels;
        /// <summary>
        /// Kept sorted ascending by MinExp, which GetExpAnimationOptions depends on.
        /// </summary>
        private List<ExpAnimationContentModel> expAnimations;
        private List<LockFeatureContentModel> lockedFeatures;
        private List<EventContentModel> shortEvents;
        private IDictionary<string, ShopBundleContentModel> shopBundles;
        private IDictionary<string, OfferPackContentModel> offerPacks;
        private Dictionary<string, string> abOptions;
        private Dictionary<string, RewardedAdContentModel> rewardedAds;
        private ClanSettingsContentModel clanSettings;
        private Dictionary<int, CountryContentModel> countries;
        private Dictionary<int, ClanAvatarContentModel> avatars;
        private Dictionary<string, BoosterShopItemContentModel> allBoostersInShop;
        private Dictionary<string, InboxMessageModel> inbox;
        private Dictionary<string, WindowIntroductionContentModel> windowIntroductions;
        private List<StarsPerRarityPerLevelContentModel> starsPerRarityPerLevel;
        private Dictionary<string, UI_DisableElementContentModel> disableElements;
        private Dictionary<int, LanguageContentModel> languages;
        private Dictionary<string, AssetBundleEntryMsg> mainscreenIcons;
        private Dictionary<string, ChallengeContentModel> challenges;
        private IDictionary<string, RodContentModel> rods;
        private IDictionary<string, RodPropertyContentModel> rodProperties;
        private Dictionary<string, PropertyRedrawPriceContentModel> propertyRedrawPrices;
        private Dictionary<string, RodModificatorIconContentModel> rodModificatorIcons;
        private IDictionary<string, ClanEventContentModel> clanEvents;
        /// <summary>
        /// Sorted ascending by the minimum of each league's prestige point range; the dictionary
        /// keys it came from are dropped.
        /// </summary>
        private List<ClanLeagueContentModel> clanLeagues;

        /// <summary>
        /// Every table is replaced in one call. Fields take the passed references rather than
        /// copies, so the caller's collections and this model share the same objects afterwards.
        /// </summary>
        public void Update(Dictionary<string, FishContentModel> fish, IDictionary<string, FisheryContentModel> fisheries, IDictionary<string, ExtendedGearContentModel> extendedGearSets, IDictionary<string, LureContentModel> lures, IDictionary<string, BoosterContentModel> boosters, IDictionary<string,
     FishSizeCategoryContentModel> fishSizeCategories, IDictionary<string, RewardContentModel> rewards, Dictionary<PackElementType, Dictionary<string, PackElementContentModel>> packElements, IDictionary<string, AchievementContentModel> achievements, IDictionary
     <string, ChampionshipRewardsContentModel> championshipRewards, IDictionary<string, BuffContentModel> buffs, Dictionary<string, FreeRewardContentModel> freeRewards, Dictionary<string, TutorialContentModel> tutorials, SettingsContentModel settings,
     ICollection<ShopCategoryContentModel> shopCategoryContentModels, IDictionary<string, InAppPurchaseShopItemContentModel> inAppPurchaseContentModels, ICollection<QualityLevelContentModel> qualityLevels, List<LeagueContentModel> leagues, DuelSettingsModel duelSettings,
     List<TimedBoosterContentModel> timeBoosters, IDictionary<string, ExtendedGearPerkContentModel> perks, Dictionary<string, LevelContentModel> levels, List<ExpAnimationContentModel> expAnimations, RewardContentModel rateUsContentModel,
     List<LockFeatureContentModel> lockedFeatures, List<EventContentModel> shortEvents, List<ShortEventGoalContentModel> shortEventGoals, IDictionary<string, ShopBundleContentModel> shopBundles, IDictionary<string, OfferPackContentModel> offerPacks, Dictionary<string,
     RewardedAdContentModel> rewardedAds, Dictionary<string, string> abOptions, List<DuelChatItemContentModel> chatItems, Dictionary<string, WindowIntroductionContentModel> windowIntroductions, List<StarsPerRarityPerLevelContentModel>
     starsPerRarityPerLevel, ClanSettingsContentModel clanSettings, Dictionary<int, CountryContentModel> countries, Dictionary<int, ClanAvatarContentModel> avatars, Dictionary<string, InboxMessageModel> inbox, Dictionary<string, UI_DisableElementContentModel>
     disableElements, Dictionary<int, LanguageContentModel> languages, Dictionary<string, AssetBundleEntryMsg> mainscreenIcons, Dictionary<string, ChallengeContentModel> challenges, IDictionary<string, RodContentModel> rods, IDictionary<string, RodPropertyContentModel> rodProperties,
     Dictionary<string, BoosterShopItemContentModel> allBoostersInShop, IDictionary<string, ClanEventContentModel> clanEvents, Dictionary<string, InAppPurchasePackPriceContentModel> inAppPurchasePriceContentItems, Dictionary<string, ClanLeagueContentModel> clanLeagues)
        {
            this.fish = fish;
            this.fisheries = fisheries;
            this.extendedGearSets = extendedGearSets;
            this.lures = lures;
            // Clearing the cache makes AllFish rebuild from the new lures the next time it is
            // read, instead of returning fish from the previous content.
            this.allFish = null;
            this.boosters = boosters;
            this.fishSizeCategories = fishSizeCategories;
            this.rewards = rewards;
            this.packElements = packElements;
            this.achievements = achievements;
            this.championshipRewards = championshipRewards;
            this.buffs = buffs;
            this.tutorials = tutorials;
            this.settings = settings;
            this.shopCategoryContentModels = shopCategoryContentModels;
            this.inAppPurchaseContentModels = inAppPurchaseContentModels;
            this.freeRewards = freeRewards;
            this.qualityLevels = qualityLevels;
            // ToDictionary throws ArgumentException if two leagues share an Id, and
            // ArgumentNullException if the list is null.
            this.idToLeague = leagues.ToDictionary(l => l.Id);

            this.duelSettings = duelSettings;

            this.timeBoosters = timeBoosters;
            // Throws ArgumentException on duplicate booster ids, just as the league conversion
            // does.
            this.idToTimeBoosters = timeBoosters.ToDictionary(b => b.Id);
            this.extendedGearPerks = perks;
            this.levels = levels;


            this.expAnimations = expAnimations;
            // Sorts the caller's list in place. For example, entries with MinExp 500, 0 and 2000
            // end up ordered 0, 500, 2000.
            this.expAnimations.Sort((a1, a2) => a1.MinExp.CompareTo(a2.MinExp));
            // The rate-us reward is not kept in the rewards table; it is reachable only through
            // this property.
            RateUs = rateUsContentModel;
            this.lockedFeatures = lockedFeatures;
            this.shortEvents = shortEvents;
            this.shopBundles = shopBundles;
            this.offerPacks = offerPacks;
            this.abOptions = abOptions;
            this.rewardedAds = rewardedAds;
            AllDuelChatItems = chatItems;
            this.windowIntroductions = windowIntroductions;
            this.starsPerRarityPerLevel = starsPerRarityPerLevel;
            this.clanSettings = clanSettings;
            this.countries = countries;
            this.avatars = avatars;
            this.inbox = inbox;
            this.disableElements = disableElements;
            this.languages = languages;
            this.mainscreenIcons = mainscreenIcons;
            this.challenges = challenges;
            this.rods = rods;
            this.rodProperties = rodProperties;
            this.allBoostersInShop = allBoostersInShop;
            this.clanEvents = clanEvents;
            this.InAppPurchasePriceContentItems = inAppPurchasePriceContentItems;
            // OrderBy is stable, so leagues with an equal minimum keep their enumeration order.
            // GetLeagueForPrestigePoints relies on this order, both for its first match and for
            // its fallback to the last league.
            this.clanLeagues = clanLeagues.Values.OrderBy(l => l.PrestigePointsRange.Min).ToList();

            // Linking runs only after every table is assigned. Each fish gets its fishery, then
            // each lure's fish gets that lure. Only after SetupLures has run on every fishery is
            // each fishery's Lures list read, so the lures it holds then get their Fishery set.
            fisheries.Values.ForEach(fishery => { fishery.Fish.ForEach(f => f.Fishery = fishery); });
            // Lures without a fish are skipped, so no back-reference is attempted on a null fish.
            lures.Values.Where(lure => lure.Fish != null).ForEach(lure => lure.Fish.Lure = lure);
            fisheries.Values.ForEach(fishery => fishery.SetupLures());
            fisheries.Values.ForEach(fishery => fishery.Lures.ForEach(lure => lure.Fishery = fishery));
            // Goal setup comes last and receives this model with all tables already stored, so the
            // goals can use the getters.
            shortEventGoals.ForEach(g => g.Setup(this));
        }

        public ICollection<FisheryContentModel> Fisheries => fisheries.Values;
        public ICollection<BoosterContentModel> Boosters => boosters.Values;
        public ICollection<AchievementContentModel> Achievements => achievements.Values;
        public ICollection<BuffContentModel> Buffs => buffs.Values;
        public IEnumerable<ShopCategoryContentModel> ShopCategoryContentModels => shopCategoryContentModels;
        public ICollection<InAppPurchaseShopItemContentModel> InAppPurchases => inAppPurchaseContentModels.Values;
        public SettingsContentModel Settings => settings;

        public DuelSettingsModel DuelSettings => duelSettings;
        public ClanSettingsContentModel ClanSettings => clanSettings;
        /// <summary>
        /// Returns whichever tutorial the dictionary enumerates first. Unlike Tutorials, this
        /// property tolerates a null table and returns null for it.
        /// </summary>
        public TutorialContentModel DefaultTutorial => tutorials == null ? null : tutorials.Values.FirstOrDefault();
        public ICollection<TutorialContentModel> Tutorials => tutorials.Values;
        public IEnumerable<LeagueContentModel> Leagues => idToLeague.Values;
        public List<TimedBoosterContentModel> TimeBoosters => timeBoosters;
        /// <summary>
        /// First throws InvalidOperationException if no league is flagged as the highest. If
        /// several are flagged, it returns the first one enumerated.
        /// </summary>
        public LeagueContentModel LastLeague => idToLeague.Values.First(league => league.IsHighestLeague);
        public RewardContentModel RateUs { get; private set; }
        public List<EventContentModel> ShortEvents => shortEvents;
        public IEnumerable<CountryContentModel> AllCountries => countries.Values;
        public IEnumerable<ClanAvatarContentModel> AllClanAvatars => avatars.Values;
        public IEnumerable<LanguageContentModel> AllLanguages => languages.Values;

        public ICollection<BoosterShopItemContentModel> AllBoostersInShop => allBoostersInShop.Values;
        public ICollection<ClanEventContentModel> ClanEvents => clanEvents.Values;

        /// <summary>
        /// Indexing a table directly, as here and in the other single-id getters that index a
        /// dictionary, throws KeyNotFoundException for an unknown id. It never returns null.
        /// </summary>
        public ChampionshipRewardsContentModel GetChampionshipRewards(string id)
        {
            return championshipRewards[id];
        }

        public FishContentModel GetFish(string fishId)
        {
            return fish[fishId];
        }

        public BuffContentModel GetBuff(string buffId)
        {
            return buffs[buffId];
        }

        public FisheryContentModel GetFishery(string fisheryId)
        {
            return fisheries[fisheryId];
        }

        public InAppPurchaseShopItemContentModel GetInAppPurchaseContentModel(string id)
        {
            return inAppPurchaseContentModels[id];
        }

        public FreeRewardContentModel GetFreeReward(string id)
        {
            return freeRewards[id];
        }

        public TutorialContentModel GetTutorial(string id)
        {
            return tutorials[id];
        }

        public QualityLevelContentModel GetQualityLevel(QualityLevel qualityLevel)
        {
            // Linear scan; returns null when no entry matches the requested quality level, or the
            // first match if there are several.
            return qualityLevels.FirstOrDefault(level => level.QualityLevel == qualityLevel);
        }

        public ClanEventContentModel GetClanEvent(string id)
        {
            return clanEvents.GetOrDefault(id);
        }


        public Dictionary<string, InAppPurchasePackPriceContentModel> InAppPurchasePriceContentItems { get; private set; }

        public Dictionary<string, InboxMessageModel> Inbox => inbox;

        public string GetAbOption(string key)
        {
            // Missing options fall back to an empty string, not to null.
            return GetAbOption(key, "");
        }

        public string GetAbOption(string key, string defaultValue)
        {
            string option;
            // A missing key yields defaultValue unchanged, so passing null as the default makes
            // null a possible result.
            if (!abOptions.TryGetValue(key, out option))
            {
                option = defaultValue;
            }

            return option;
        }

        public UI_DisableElementContentModel GetDisableElement(string id)
        {
            UI_DisableElementContentModel result;
            // TryGetValue leaves result null when the id is absent, so callers get null instead of
            // an exception.
            disableElements.TryGetValue(id, out result);

            return result;
        }

        public ExtendedGearContentModel GetExtendedGear(string gearId)
        {
            return extendedGearSets[gearId];
        }

        public LureContentModel GetLure(string lureId)
        {
            return lures[lureId];
        }

        public BoosterContentModel GetBooster(string boosterId)
        {
            return boosters[boosterId];
        }

        public LeagueContentModel GetLeague(string leagueId)
        {
            return idToLeague[leagueId];
        }


        public LeagueContentModel GetLeague(int number)
        {
            // Searches by the league's Number rather than its Id, and returns null when no league
            // has that number.
            return idToLeague.Values.FirstOrDefault(l => l.Number == number);
        }

        public FishSizeCategoryContentModel GetFishSizeCategory(string fishSizeCategoryId)
        {
            return fishSizeCategories[fishSizeCategoryId];
        }

        public RewardContentModel GetReward(string rewardId)
        {
            return rewards[rewardId];
        }

        public PackElementContentModel GetPackElement(PackElementType packElementType, string packElementId)
        {
            // Throws KeyNotFoundException if either the element type or the id within that type is
            // missing.
            return packElements[packElementType][packElementId];
        }

        public PackElementContentModel GetResourcePackElement(ResourceType resourceType)
        {
            // Resource elements are stored under the enum member's name as the id string, so their
            // keys in the RESOURCE table must match ResourceType names exactly.
            return GetPackElement(PackElementType.RESOURCE, resourceType.ToString());
        }

        public ExtendedGearPerkContentModel GetExtendedGearPerk(string id)
        {
            // Unlike the other single-id getters, a missing perk is logged as an error and null is
            // returned instead of an exception.
            if (extendedGearPerks.ContainsKey(id))
            {
                return extendedGearPerks[id];
            }

            Debug.LogError("No gear perk: " + id + " found!");
            return null;
        }

        public LevelContentModel GetLevel(int index)
        {
            // Matches on the level's Index property, not on its dictionary key; returns null if no
            // level has that index.
            return levels.Values.FirstOrDefault(l => l.Index == index);
        }

        public LevelContentModel GetLevelForExp(int xp)
        {
            // Copies and sorts the levels on every call, leaving the stored dictionary untouched.
            // Ties in ExpNeeded have no defined order, because List.Sort is not stable.
            var levelsTemp = new List<LevelContentModel>(levels.Values);
            levelsTemp.Sort((l1, l2) => l1.ExpNeeded.CompareTo(l2.ExpNeeded));

            // Picks the level with the highest threshold not above xp. For example, with
            // thresholds 0, 100 and 250, an xp of 180 gives the 100 level and an xp of 250 gives
            // the 250 level. If xp is below every threshold, this throws
            // InvalidOperationException.
            return levelsTemp.Last(l => l.ExpNeeded <= xp);
        }

        public EventContentModel GetShortEvent(string id, InGameEventType type)
        {
            // Both the id and the event type must match. First throws InvalidOperationException if
            // no event matches.
            return shortEvents.First((e) => e.Id == id && e.Type.Equals(type));
        }

        public EventContentModel GetShortEvent(string id)
        {
            // Ignores the event type and returns the first event with this id. It throws if none
            // has that id.
            return shortEvents.First((e) => e.Id == id );
        }

        public LanguageContentModel GetLanguage(string languageCode)
        {
            // Searches by language code; returns null for an unknown code.
            return languages.Values.FirstOrDefault(s => s.Code == languageCode);
        }

        public RodContentModel GetRod(string id)
        {
            return rods[id];
        }

        public List<RodContentModel> GetAllRodsForExtendedGear(string extendedGearId)
        {
            // Builds a new list on each call; the list is empty when no rod belongs to the gear
            // set.
            return rods.Values.Where(rod => rod.ExtendedGearId == extendedGearId).ToList();
        }

        public RodPropertyContentModel GetRodProperty(string id)
        {
            return rodProperties[id];
        }

        public IEnumerable<ExtendedGearContentModel> ExtendedGearSets => extendedGearSets.Values;

        public IEnumerable<LureContentModel> Lures => lures.Values;

        /// <summary>
        /// Built on first read and rebuilt on the next read after each Update.
        /// </summary>
        private List<FishContentModel> allFish;

        /// <summary>
        /// The list comes from the lures, not from the fish table. A fish that no lure references
        /// is absent, and a fish referenced by two lures appears twice. The same cached list
        /// instance is returned until Update clears it.
        /// </summary>
        public IEnumerable<FishContentModel> AllFish
        {
            get
            {
                if (allFish != null) return allFish;
                allFish = new List<FishContentModel>();
                foreach (var lure in Lures)
                {
                    if (lure.Fish != null)
                    {
                        allFish.Add(lure.Fish);
                    }
                }
                return allFish;
            }
        }

        public ExpAnimationContentModel GetExpAnimationOptions(int exp)
        {
            // Because the list is sorted ascending, FindLast gives the entry with the greatest
            // MinExp not above exp. With MinExp values 0, 500 and 2000, an exp of 700 gives the
            // 500 entry. An exp below every MinExp gives the type's default.
            return expAnimations.FindLast(e => e.MinExp <= exp);
        }

        public LockFeatureContentModel GetLockedFeature(LockFeatureType type)
        {
            // Returns the first feature of this type, or the type's default when none exists.
            return lockedFeatures.Find(f => f.Type == type);
        }

        public TimedBoosterContentModel GetTimedBooster(string id)
        {
            // Uses the id-keyed copy built in Update; an unknown id throws KeyNotFoundException.
            return idToTimeBoosters[id];
        }

        public ShopBundleContentModel GetShopBundle(string id)
        {
            return shopBundles[id];
        }

        public OfferPackContentModel GetOfferPack(string id)
        {
            return offerPacks[id];
        }

        public RewardedAdContentModel GetRewardedAd(string id)
        {
            return rewardedAds[id];
        }

        public RewardedAdContentModel GetRewardedAdForTimedBooster(string timedBoosterId)
        {
            // The && short-circuits, so the cast is attempted only on entries whose Type is
            // TIMED_BOOSTER. Returns null when no such ad points at this booster.
            return rewardedAds.Values.FirstOrDefault(b => b.Type == RewardedAdType.TIMED_BOOSTER && ((RewardedAdTimedBoosterContentModel)b).TimedBoosterId == timedBoosterId);
        }

        /// <summary>
        /// Builds a new one-element list on every read. The element is null if the configured ad is
        /// not a shop pack ad, and GetRewardedAd throws if the configured id is missing.
        /// </summary>
        public IEnumerable<ShopPackAdRewardedContentModel> AllShopRewardedAds => new List<ShopPackAdRewardedContentModel> { GetRewardedAd(Settings.RewardedAdsId.RewardedAdsShopPackAdId) as ShopPackAdRewardedContentModel };

        /// <summary>
        /// Set from the chat items passed to Update; the list itself is exposed to callers.
        /// </summary>
        public List<DuelChatItemContentModel> AllDuelChatItems { get; private set; }

        public WindowIntroductionContentModel GetWindowIntroduction(string id)
        {
            return windowIntroductions[id];
        }

        public CountryContentModel GetCountry(int id)
        {
            return countries[id];
        }

        public ClanAvatarContentModel GetClanAvatar(int id)
        {
            ClanAvatarContentModel avatar;
            // TryGetValue leaves avatar null for an unknown id, so this getter never throws for a
            // missing avatar.
            avatars.TryGetValue(id, out avatar);
            return avatar; 
        }

        public StarsPerRarityPerLevelContentModel GetStars(LureRarity rarity, int level)
        {
            // Both rarity and level must match; First throws InvalidOperationException when that
            // pair is not configured.
            return starsPerRarityPerLevel.First(s => s.Rarity == rarity && s.Level == level);
        }
        public AssetBundleEntryMsg GetMainscreenIcon(string id)
        {
            return mainscreenIcons[id];
        }

        public ChallengeContentModel GetChallenge(string id)
        {
            return challenges[id];
        }



        public BoosterShopItemContentModel GetBoosterInShop(string id)
        {
            return allBoostersInShop[id];
        }

        /// <summary>
        /// Returns the same collection as the AllBoostersInShop property.
        /// </summary>
        public ICollection<BoosterShopItemContentModel> GetAllBoostersInShop()
        {
            return allBoostersInShop.Values;
        }

        public ClanLeagueContentModel GetLeagueForPrestigePoints(int prestigePoints)
        {
            // Scans leagues in ascending order of their range minimum and returns the first whose
            // range accepts the points. If none accepts them, it falls back to the last league,
            // the one with the highest minimum. Last throws InvalidOperationException if there are
            // no clan leagues.
            return clanLeagues.FirstOrDefault(l => l.PrestigePointsRange.Accept(prestigePoints)) ?? clanLeagues.Last();
        }
    }
}
