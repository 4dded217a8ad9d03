/*
 * Maps each pack key of the referenced reward to a booster model. It exposes the booster that
 * matches the last unlocked fishery at the moment Booster is read.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Player;
using Assets.Code.Utils;
using Assets.Code.Model.Proto.Content;


namespace Assets.Code.Model.Content.Item.Booster
{
    public class FreeBoosterContentModel : ItemContentModel
    {
        private LastUnlockedFisheryAndLeagueModel lastUnlockedFisheryModel;

        public FreeBoosterContentModel(FreeRewardMsg freeReward, Dictionary<string, RewardContentModel> rewards,
            Dictionary<string, BoosterContentModel> boosters, LastUnlockedFisheryAndLeagueModel lastUnlockedFisheryModel) 
            : base(freeReward.id)
        {
            MaxAmount = freeReward.maxAmount;
            // Takes the first booster pack element of each pack. A pack with none makes First()
            // throw, and an unknown reward id or booster PackId throws KeyNotFoundException.
            Dictionary<string, PackAmountElementContentModel> packAmountDictionary = rewards[freeReward.reward].Packs
                .ToDictionary(pack => pack.Key, pack => pack.Value.BoosterPackElementModels.First());
            Boosters = packAmountDictionary.ToDictionary(amount => amount.Key, amount => boosters[amount.Value.PackId]);
            this.lastUnlockedFisheryModel = lastUnlockedFisheryModel;
        }

        public int MaxAmount { get; private set; }
        private Dictionary<string, BoosterContentModel> Boosters { get; set; }

        /// <summary>
        /// Evaluated on every read, so the result reflects the shared model's current FisheryId. A
        /// fishery id with no matching pack key throws.
        /// </summary>
        public BoosterContentModel Booster { get { return Boosters[lastUnlockedFisheryModel.FisheryId]; } }
    }
}
