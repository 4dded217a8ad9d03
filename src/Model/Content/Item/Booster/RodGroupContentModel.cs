/*
 * Builds a booster's rod group: an amount range, an allowed level range, an optional fishery
 * filter and an optional fixed rod card. Guaranteed rods add to both ends of the random amount.
 * The level range combines configured levels with explicit guaranteed levels. GetPossibleLevels
 * and GetGuaranteedAmountForLevel are then queried against these values.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Content.Item.Gear;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Model.Player;
using Assets.Code.Utils;
using UnityEngine;

namespace Assets.Code.Model.Content.Item.Booster
{
    public class RodGroupContentModel
    {
        public RodGroupContentModel(RodGroupMsg rodGroupMsg, IDictionary<string, FisheryContentModel> fisheries, IDictionary<string, PredefinedRodContentModel> predefinedRods)
        {
            // With no random amount message there are no random rods, so the range is 0..0.
            RandomAmount = rodGroupMsg.randomAmount != null
                ? new MinMaxModel(rodGroupMsg.randomAmount)
                : new MinMaxModel(0, 0);
            GuaranteedRods = rodGroupMsg.guaranteedRods.Select(rod => new GuaranteedRodContentModel(rod)).ToList();
            int guaranteedAmount = GuaranteedRods.Sum(rod => rod.Amount);
            // E.g. random 1..3 plus guaranteed amounts 1 and 2 gives 4..6.
            Amount = new MinMaxModel(RandomAmount.Min + guaranteedAmount, RandomAmount.Max + guaranteedAmount);
           
            // A lazy query, re-enumerated by Count, Min and Max below.
            IEnumerable<GuaranteedRodContentModel> levels = GuaranteedRods.Where(r => r.Level != null);
            float min = float.MaxValue;
            float max = float.MinValue;
            // Config levels widen the range whenever random rods or guaranteed rods without a
            // level can occur. If neither branch runs, Levels keeps the float sentinels.
            if (rodGroupMsg.levels.Count > 0 && (RandomAmount.Max > 0 || GuaranteedRods.Any(r => r.Level == null)))
            {
                min = rodGroupMsg.levels.Min(rv => rv.value);
                max = rodGroupMsg.levels.Max(rv => rv.value);
            }
            // Explicit guaranteed levels always widen the range, e.g. configured 3..5 plus a
            // guaranteed level 8 gives 3..8.
            if (levels.Count() > 0)
            {
                min = Mathf.Min(min, levels.Min(rv => rv.Level.Value));
                max = Mathf.Max(max, levels.Max(rv => rv.Level.Value));
            }
            Levels = new MinMaxModel(min, max);
            // An unknown fishery id throws KeyNotFoundException.
            Fisheries = rodGroupMsg.fisheries.Select(id => fisheries[id]).ToList();
            // Runs after RandomAmount is set, because IsSingleRodCardSpecified reads it.
            AssignSpecifiedRodCard(rodGroupMsg, predefinedRods);
        }
        
        public MinMaxModel RandomAmount { get; private set; }
        public MinMaxModel Amount { get; private set; }
        public MinMaxModel Levels { get; private set; }
        public List<FisheryContentModel> Fisheries { get; private set; }
        public RodModel SpecifiedRodCard { get; private set; }
        public List<GuaranteedRodContentModel> GuaranteedRods { get; private set; }

        /// <summary>
        /// With no fisheries listed, every given rod is considered. The result holds the rod levels
        /// inside the Levels range, highest value first.
        /// </summary>
        public IEnumerable<RodLevelContentModel> GetPossibleLevels(List<RodContentModel> rods)
        {
            if (Fisheries.Count > 0)
            {
                // Reassigns only the local parameter, so the caller's list is left unchanged.
                rods = rods.Where(rod => Fisheries.Contains(rod.Fishery)).ToList();
            }

            // Deferred: filtering and ordering run only when the caller enumerates the result.
            return rods
                .SelectMany(rod => rod.Levels)
                .Where(rodLevel => Levels.Min <= rodLevel.Value && rodLevel.Value <= Levels.Max)
                .OrderByDescending(rodLevel => rodLevel.Value);
        }

        /// <summary>
        /// Rods without a level never match. E.g. guaranteed rods (level 4, amount 2) and (level 4,
        /// amount 1) give 3 for level 4.
        /// </summary>
        public int GetGuaranteedAmountForLevel(int level)
        {
            return GuaranteedRods
                .Where(rod => rod.Level.HasValue && rod.Level.Value == level)
                .Sum(rod => rod.Amount);
        }

        private void AssignSpecifiedRodCard(RodGroupMsg group, IDictionary<string, PredefinedRodContentModel> predefinedRods)
        {
            if (IsSingleRodCardSpecified(group, predefinedRods))
            {
                GuaranteedRodMsg guaranteedRodCard = group.guaranteedRods[0];
                string rodId = guaranteedRodCard.rodId;
                int level = guaranteedRodCard.level;
                PredefinedRodContentModel rodContentModel = predefinedRods[rodId];
                SpecifiedRodCard = new RodModel(rodContentModel, level);
            }
            else
            {
                SpecifiedRodCard = null;
            }
        }

        private bool IsSingleRodCardSpecified(RodGroupMsg group, IDictionary<string, PredefinedRodContentModel> predefinedRods)
        {
            // A fixed card requires no random rods and exactly one guaranteed rod.
            if (RandomAmount.Min != 0 || RandomAmount.Max != 0 || group.guaranteedRods.Count != 1)
            {
                return false;
            }

            GuaranteedRodMsg guaranteedRodCard = group.guaranteedRods[0];
            // The message must set both the rod id and the level.
            if (!guaranteedRodCard.rodIdSpecified || !guaranteedRodCard.levelSpecified)
            {
                return false;
            }

            PredefinedRodContentModel rodContentModel;
            // TryGetValue makes an unknown rod id return false instead of throwing.
            // AssignSpecifiedRodCard relies on this check before its indexer lookup.
            predefinedRods.TryGetValue(guaranteedRodCard.rodId, out rodContentModel);
            return rodContentModel != null;
        }
    }
}
