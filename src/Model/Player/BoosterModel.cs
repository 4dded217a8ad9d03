/*
 * Tracks how many of one booster the player holds for each fishery and chooses which booster
 * parameters apply to the player's progress. Update rebuilds the fishery-to-amount map from a
 * proto and sets Amount to the total over all fisheries. SetupLastUnlockedFishery and SetupLeague
 * supply the context that BoosterParams reads, and every card, draft and reward property goes
 * through BoosterParams, so that context must be set first. BossDataModel, kept alongside, records
 * whether one boss fish appears in a set of caught bosses.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Duels;
using Assets.Code.Model.Content.Fish;
using Assets.Code.Model.Content.Item.Booster;
using Assets.Code.Model.Item;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Player
{
    public class BoosterModel : ModelContentItemModel<BoosterContentModel>
    {
        /// <summary>
        /// Rebuilt with FisheryContentModel.Comparer on each Update, so the last entry is the
        /// greatest fishery under that comparer.
        /// </summary>
        private SortedDictionary<FisheryContentModel, int> amountForFishery = new SortedDictionary<FisheryContentModel, int>();

        private FisheryModel lastUnlockedFishery;
        private ContentModel content;

        private LeagueContentModel league;

        public static BoosterModel CreateFromContentModel(ContentModel content, BoosterContentModel boosterContentModel)
        {
            // Instances built straight from content start with Amount 1 instead of waiting for a
            // proto.
            return new BoosterModel(content, boosterContentModel) {Amount = 1};
        }

        public BoosterModel(ContentModel content, BoosterContentModel contentModel) : base(contentModel)
        {
            this.content = content;
        }

        public void Update(Booster boosterProto)
        {
            Lock();
            // Each proto entry's fishery id is resolved through content; ToDictionary throws if
            // two entries resolve to the same fishery.
            amountForFishery = new SortedDictionary<FisheryContentModel, int>(
                boosterProto.boostersForFisheries.ToDictionary(
                    x => content.GetFishery(x.fisheryId),
                    x => x.amount),
                new FisheryContentModel.Comparer());
            // Amount is the sum over fisheries; entries of 2 and 1 give 3.
            Amount = amountForFishery.Sum(keyValuePair => keyValuePair.Value);

            Unlock();
        }

        public void SetupLastUnlockedFishery(FisheryModel lastUnlockedFishery)
        {
            this.lastUnlockedFishery = lastUnlockedFishery;
        }

        public void SetupLeague(LeagueContentModel league)
        {
            this.league = league;
        }

        public FisheryContentModel LastFishery
        {
            // Gives null when the booster is held for no fishery, otherwise the greatest fishery
            // key in comparer order.
            get { return amountForFishery.Count > 0 ? amountForFishery.Last().Key : null; }
        }

        public int LastLocationLureCardsAmount
        {
            get { return BoosterParams.LastLocationLureCardsAmount; }
        }

        public int LureCardsAmount
        {
            get { return BoosterParams.LureCardsAmount; }
        }

        public MinMaxModel ScReward
        {
            get { return BoosterParams.PackElements.GetResourceAmount(ResourceType.SOFT_CURRENCY); }
        }

        public int GetAtLeastLureCardsAmountByRarity(RarityEnum rarity)
        {
            return BoosterParams.GetAtLeastLureCardsAmountByRarity(rarity);
        }

        public int DraftAmount
        {
            get { return BoosterParams.DraftAmount; }
        }

        public BoosterParamsContentModel BoosterParams
        {
            get
            {
                // Fishery-specific parameters win; league parameters are used only when the
                // fishery lookup returns null, so lastUnlockedFishery must always be set while
                // league is needed just for that fallback.
                return contentItem.GetParamsForFishery(lastUnlockedFishery.Id) ??
                       contentItem.GetParamsForLeague(league.Id);
            }
        }
    }

    public class BossDataModel
    {
        public BossDataModel(FishContentModel fish)
        {
            Fish = fish;
        }

        public void Update(ICollection<string> caughtBosses)
        {
            // Recomputed from the given collection on every call, so a fish dropped from the
            // collection reads as not caught again.
            IsCaught = caughtBosses.Contains(Fish.Id);
        }

        public FishContentModel Fish { get; private set; }
        public bool IsCaught { get; private set; }
    }
}
