/*
 * Describes what a booster pack holds: lure groups, guaranteed lures, an optional rod group and
 * pack elements. It is built in two steps. The constructor keeps the raw pack element messages,
 * and UpdatePackElements must be called later with the built element models and all booster
 * params. That call creates PackElements and then derives RodInfo. Until it runs, PackElements and
 * RodInfo are null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.Content.Item.Gear;
using Assets.Code.Model.Content.Item.Lure;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using Math = System.Math;

namespace Assets.Code.Model.Content.Item.Booster
{
    public class BoosterParamsContentModel : ItemContentModel
    {
        /// <summary>
        /// Raw messages kept for UpdatePackElements, which needs element models and the booster
        /// params dictionary that this constructor does not receive.
        /// </summary>
        private readonly List<PackElementMsg> packElements;

        public BoosterParamsContentModel(BoosterParamsMsg msg, IDictionary<string, LureContentModel> lures,
            IDictionary<string, FisheryContentModel> fisheries, IDictionary<string, PredefinedRodContentModel> predefinedRods) : base(msg.id)
        {
            LureGroups = msg.lureGroups.ConvertAll(o => new LureGroupContentModel(o));
            GuaranteedLuresContentModel = new GuaranteedLuresContentModel(msg.guaranteedLures, lures);
            packElements = msg.boosterElements;
            DraftAmount = msg.draftAmount;
            RodGroup = msg.rodGroup != null ? new RodGroupContentModel(msg.rodGroup, fisheries, predefinedRods) : null;
        }

        public void UpdatePackElements(Dictionary<PackElementType, Dictionary<string, PackElementContentModel>> packElementModels, IDictionary<string, BoosterParamsContentModel> boosterParams)
        {
            PackElements = new PackElementsContentModel(packElements, packElementModels, boosterParams);
            // Must come after the assignment above, since UpdateRodInfo reads
            // PackElements.RodElementModels.
            UpdateRodInfo();
        }

        /// <summary>
        /// Minimum cards of one rarity: per-group guaranteed ranks plus guaranteed lures of that
        /// rarity. The guaranteed part counts lure entries, not their card amounts.
        /// </summary>
        public int GetAtLeastLureCardsAmountByRarity(RarityEnum rarity)
        {
            return LureGroups.Sum(o => o.GetAtLeastLureCardsAmountByRarity(rarity))
                   + GuaranteedLuresContentModel.GetAmountForRarity(rarity);
        }

        /// <summary>
        /// True only when guaranteed lures exist and there are no lure groups at all.
        /// </summary>
        public bool IsOnlyGuaranteed()
        {
            return GuaranteedLuresContentModel.Lures.Count > 0 && LureGroups.Count == 0;
        }

        private void UpdateRodInfo()
        {
            // With no rod elements, RodInfo is left as it was, which is null on the first call.
            if (PackElements.RodElementModels.Count <= 0)
            {
                return;
            }
            // Sentinels chosen so the first element's values replace them through Min and Max.
            int minLevel = int.MaxValue, maxLevel = int.MinValue;
            foreach (PackAmountElementContentModel rodElementModel in PackElements.RodElementModels)
            {
                int currentMin, currentMax;
                GetMinAndMaxRodsFromParameters(rodElementModel.Parameters, out currentMin, out currentMax);
                minLevel = Math.Min(minLevel, currentMin);
                maxLevel = Math.Max(maxLevel, currentMax);
            }
            // The rod count is the sum of each element's minimum amount cast to int. The level
            // range spans all elements, e.g. elements with levels 2 and 5 give 2..5.
            RodInfo = new BoosterParamsRodInfoContentModel(PackElements.RodElementModels.Sum(e => (int) e.Amount.Min),
                new MinMaxModel(minLevel, maxLevel));
        }

        /// <summary>
        /// Counts only groups whose fishery condition targets the last fishery alone.
        /// </summary>
        public int LastLocationLureCardsAmount
        {
            get { return LureGroups.Sum(o => o.CardsFromLastLocation); }
        }

        public int LureCardsAmount
        {
            get { return LureGroups.Sum(o => o.Amount) + GuaranteedLuresContentModel.LureCardsAmount; }
        }

        private ICollection<LureGroupContentModel> LureGroups { get; }
        public PackElementsContentModel PackElements { get; private set; }
        public int DraftAmount { get; }
        public GuaranteedLuresContentModel GuaranteedLuresContentModel { get; }
        public BoosterParamsRodInfoContentModel RodInfo { get; private set; }
        public RodGroupContentModel RodGroup { get; }
        public RodModel SpecifiedRodCard { get { return RodGroup?.SpecifiedRodCard; } }

        /// <summary>
        /// Reads rod levels from an element's parameters. A "level" entry fixes both bounds.
        /// Otherwise every key that parses as a number counts as a level, e.g. keys "3" and "7"
        /// give min 3 and max 7. With no numeric keys, min stays int.MaxValue and max stays
        /// int.MinValue.
        /// </summary>
        private static void GetMinAndMaxRodsFromParameters(Dictionary<string, float> parameters, out int min, out int max)
        {
            float level;
            if (parameters.TryGetValue("level", out level))
            {
                // The cast truncates, so 2.9 becomes 2.
                min = max = (int)level;
            }
            else
            {
                min = int.MaxValue;
                max = int.MinValue;
                foreach (string key in parameters.Keys)
                {
                    float currentLevel;
                    if (float.TryParse(key, out currentLevel))
                    {
                        min = (int) Math.Min(min, currentLevel);
                        max = (int) Math.Max(max, currentLevel);
                    }
                }
            }
        }
    }
}
