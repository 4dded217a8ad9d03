/*
 * Builds a fish collection from its message by resolving fish ids and level entries against
 * dictionaries the caller has already filled. Levels end up ordered by fish size, so index 0 is
 * always the smallest size category.
 */
using System;
using System.Collections.Generic;
using Assets.Code.Model.Content.Fish;
using Assets.Code.Model.Content.Item;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.FishCollection
{
    public class FishCollectionContentModel : TranslatableItemContentModel
    {
        public FishCollectionContentModel(IDictionary<string, RewardContentModel> rewards,
                                          IDictionary<string, FishSizeCategoryContentModel> fishSizeCategories,
                                          IReadOnlyDictionary<string, FishContentModel> fish,
                                          FishCollectionMsg msg) :
                                              base(msg.id, msg.translationId)
        {
            // The indexer throws KeyNotFoundException for an id missing from fish, and a duplicate
            // id yields the same model twice.
            Fish = msg.fishIds.ConvertAll(fishId => fish[fishId]);
            Levels = msg.levels
                .ConvertAll(levelMsg =>
                    new FishCollectionLevelContentModel(rewards, fishSizeCategories, levelMsg));
            // Sorts ascending by FishSize, e.g. sizes 3, 1, 2 in the message become 1, 2, 3.
            // List.Sort is not stable, so levels with equal sizes may swap places.
            Levels.Sort((a, b) => a.Size.FishSize.CompareTo(b.Size.FishSize));
        }

        public ICollection<FishContentModel> Fish { get; }
        public List<FishCollectionLevelContentModel> Levels { get; }
    }
}
