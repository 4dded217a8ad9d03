/*
 * Indexes a booster's guaranteed lures by id, tallies them by rarity, and totals their card
 * amounts.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.Content.Item.Lure;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;

namespace Assets.Code.Model.Content.Item.Booster
{
    public class GuaranteedLuresContentModel
    {
        /// <summary>
        /// Counts lure entries per rarity, not card amounts. Two entries with amount 3 each give 2
        /// here but 6 in LureCardsAmount.
        /// </summary>
        private readonly Dictionary<RarityEnum, int> amountPerRarity = new Dictionary<RarityEnum, int>();
        private readonly Dictionary<string, LureAmountContentModel> luresModels = new Dictionary<string, LureAmountContentModel>();

        public GuaranteedLuresContentModel(List<GuaranteedLureMsg> guaranteedLures, IDictionary<string, LureContentModel> lures)
        {
            guaranteedLures.ForEach(l =>
            {
                RarityEnum rarityEnum = lures[l.id].Rarity.Convert();
                // Add throws on a duplicate lure id. An unknown id has already thrown at the
                // rarity lookup above.
                luresModels.Add(l.id, new LureAmountContentModel(lures[l.id], l.amount));
                if (amountPerRarity.ContainsKey(rarityEnum))
                {
                    amountPerRarity[rarityEnum]++;
                }
                else
                {
                    amountPerRarity[rarityEnum] = 1;
                }
            });
            LureCardsAmount = guaranteedLures.Sum(msg => msg.amount);
        }

        public int LureCardsAmount { get; }

        public int GetAmountForRarity(RarityEnum rarity)
        {
            int result;
            // A rarity with no entries leaves result at its default, 0.
            amountPerRarity.TryGetValue(rarity, out result);
            return result;
        }

        public ICollection<LureAmountContentModel> Lures { get { return luresModels.Values; } }
    }
}
