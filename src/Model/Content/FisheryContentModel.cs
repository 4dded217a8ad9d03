/*
 * Describes a fishery that is built in two passes from its message and the shared content
 * dictionaries. The constructor resolves the gear, default lure, fish, bosses and ambient sound by
 * id. UpdateWithRewards later adds the fish collections and story quests, and SetupLures adds each
 * fish's lure to the lure set. Until UpdateWithRewards runs, Collections and StoryQuests return
 * null and StoryQuestCount throws. Fisheries are ordered by Rank.
 */
using System;
using System.Collections.Generic;
using Assets.Code.Model.Content.Fish;
using Assets.Code.Model.Content.FishCollection;
using Assets.Code.Model.Content.Item;
using Assets.Code.Model.Content.Item.ExtendedGear;
using Assets.Code.Model.Content.Item.Lure;
using Assets.Code.Model.Content.Quest;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;


namespace Assets.Code.Model.Content
{
    public class FisheryContentModel : ModelItemContentModel, IComparable<FisheryContentModel>
    {
        /// <summary>
        /// Every id in the message must exist in the dictionaries passed in; a missing gear, lure,
        /// fish or boss id throws KeyNotFoundException.
        /// </summary>
        public FisheryContentModel(IDictionary<string, ExtendedGearContentModel> gear, IReadOnlyDictionary<string, FishContentModel> fish, IDictionary<string, LureContentModel> lures, FisheryMsg fishery, int index)
            : base(fishery.id, fishery.translationId, fishery.smallIconAssetBundleEntry, fishery.largeIconAssetBundleEntry, fishery.modelAssetBundleEntry)
        {
            Rank = fishery.rank;

            ExtendedGear = gear[fishery.eqId];

            LureContentModel lure = lures[fishery.defaultLure];
            DefaultLure = lure;
            // The default lure is added to the lure set here, so Lures lists it even before
            // SetupLures runs.
            this.lures[fishery.defaultLure] = lure;

            foreach (string entry in fishery.listOfFish)
            {
                // Only the fish listed in the message are kept. They are keyed by id, so repeated
                // ids collapse into one entry.
                this.fish[entry] = fish[entry];
            }

            BossIds = fishery.bossesData.ConvertAll(data => fish[data.bossId]);

            Index = index;
            MinimalLevel = fishery.minimalLevel.level;
            DescriptionId = fishery.descriptionId;

            Ambient = SoundContentModel.Create(fishery.ambient);
        }

        public void UpdateWithRewards(IDictionary<string, RewardContentModel> rewards, FisheryMsg fishery, IDictionary<string, FishSizeCategoryContentModel> fishSizeCategories, IDictionary<string, StoryQuestsGroupContentModel> storyQuestsGroups)
        {
            // Collections are built from this fishery's own fish dictionary, so only the fish kept
            // by the constructor are passed in.
            collections = fishery.fishCollections.ConvertAll(collection => new FishCollectionContentModel(rewards, fishSizeCategories, fish, collection));
            // Each call replaces both values. storyQuestsGroupId must be a key of
            // storyQuestsGroups, otherwise KeyNotFoundException is thrown.
            storyQuests = storyQuestsGroups[fishery.storyQuestsGroupId].StoryQuests;
        }

        private List<FishCollectionContentModel> collections;

        private StoryQuestContentModel[] storyQuests;

        private readonly Dictionary<string, FishContentModel> fish = new Dictionary<string, FishContentModel>();
        private readonly Dictionary<string, LureContentModel> lures = new Dictionary<string, LureContentModel>();

        public int Rank { get; }

        public ExtendedGearContentModel ExtendedGear { get; }

        public IEnumerable<FishContentModel> Fish
        {
            get { return fish.Values; }
        }

        public IEnumerable<LureContentModel> Lures
        {
            get { return lures.Values; }
        }

        public ICollection<FishCollectionContentModel> Collections
        {
            get { return collections; }
        }

        public ICollection<StoryQuestContentModel> StoryQuests
        {
            get { return storyQuests; }
        }

        public List<FishContentModel> BossIds { get; }

        public int StoryQuestCount
        {
            get { return storyQuests.Length; }
        }

        public int BossCount
        {
            get { return BossIds.Count; }
        }

        public LureContentModel DefaultLure { get; }

        public int Index { get; }

        public int MinimalLevel { get; }

        public string DescriptionId { get; }

        public string Name
        {
            get
            {
                // Drops everything up to and including the character after the first dot, so "3.
                // Lake" becomes "Lake". A dot must have a character after it, otherwise Substring
                // throws ArgumentOutOfRangeException.
                string name = Lockit.GetLockit(TranslationId);
                int index = name.IndexOf('.');
                if (index >= 0)
                {
                    return name.Substring(index + 2);
                }

                return name;
            }
        }

        public SoundContentModel Ambient { get; }

        /// <summary>
        /// Compares by Rank only, so fisheries of equal rank compare as equal; other must not be
        /// null.
        /// </summary>
        public int CompareTo(FisheryContentModel other)
        {
            return Rank.CompareTo(other.Rank);
        }

        /// <summary>
        /// Wraps CompareTo for APIs that take a Comparer rather than relying on IComparable.
        /// </summary>
        public class Comparer : Comparer<FisheryContentModel>
        {
            public override int Compare(FisheryContentModel x, FisheryContentModel y)
            {
                return x.CompareTo(y);
            }
        }

        /// <summary>
        /// Lures are keyed by lure Id, so fish that share a lure add it only once; a fish with a
        /// null Lure throws NullReferenceException.
        /// </summary>
        internal void SetupLures()
        {
            foreach (FishContentModel fish in this.fish.Values)
            {
                lures[fish.Lure.Id] = fish.Lure;
            }
        }
    }
}
