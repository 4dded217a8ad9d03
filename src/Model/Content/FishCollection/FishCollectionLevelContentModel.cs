/*
 * Pairs one collection level's reward with its size category, both looked up by id in
 * caller-supplied dictionaries. An unknown rewardId or size throws KeyNotFoundException during
 * construction, so both dictionaries must be complete first.
 */
using System.Collections.Generic;
using Assets.Code.Model.Content.Fish;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.FishCollection
{
    public class FishCollectionLevelContentModel
    {
        public FishCollectionLevelContentModel(IDictionary<string, RewardContentModel> rewards,
                                               IDictionary<string, FishSizeCategoryContentModel> fishSizeCategories,
                                               FishCollectionLevelMsg msg)
        {
            Reward = rewards[msg.rewardId];
            Size = fishSizeCategories[msg.size];
        }

        public FishSizeCategoryContentModel Size { get; }
        public RewardContentModel Reward { get; }
    }
}
