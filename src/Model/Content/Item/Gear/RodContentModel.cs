using Assets.Code.Model.Proto.Content;
using System.Collections.Generic;

namespace Assets.Code.Model.Content.Item.Gear
{
    /// <summary>
    /// A rod with its 1-based levels and the fishery it belongs to.
    /// </summary>
    public class RodContentModel : ModelItemContentModel
    {
        public RodContentModel(RodMsg msg, IDictionary<string, FisheryContentModel> fisheries, IDictionary<string, RodPropertyContentModel> properties, IDictionary<string, RodPropertiesBasketMsg> baskets)
            :base (msg.id, msg.translationId)
        {
            ExtendedGearId = msg.extendedGearId;

            Levels = new List<RodLevelContentModel>();
            for (int i = 0; i < msg.levels.Count; ++i)
            {
                // Level numbers start at 1, and every level also gets the total level count as its
                // maximum.
                Levels.Add(new RodLevelContentModel(msg.levels[i], i + 1, msg.levels.Count, properties, baskets));
            }

            // The fishery id must exist, or KeyNotFoundException is thrown.
            Fishery = fisheries[msg.fishery];
        }

        protected RodContentModel(PredefinedRodMsg msg, RodContentModel baseRod)
            : base(msg.id, baseRod.TranslationId)
        {
            ExtendedGearId = baseRod.ExtendedGearId;
            // The same list instance is shared with the base rod, so a change to it shows in both.
            Levels = baseRod.Levels;
            Fishery = baseRod.Fishery;
        }

        public string ExtendedGearId { get; }
        public int LevelCount => Levels.Count;
        /// <summary>
        /// All levels of this rod
        /// </summary>
        public List<RodLevelContentModel> Levels { get; }
        /// <summary>
        /// Fishery that this rod belongs to
        /// </summary>
        public FisheryContentModel Fishery { get; }

        /// <summary>
        /// Returns RodLevelContentModel that represents desired level. 
        /// If parameter is lower then 1 or greater then LevelCount, then null is returned
        /// </summary>
        /// <param name="level">Desired level</param>
        /// <returns>RodLevelContentModel that represents desired level, or null for invalid parameter</returns>
        public RodLevelContentModel GetLevel(int level)
        {
            // Levels are 1-based, so level 1 maps to index 0.
            int index = level - 1;
            if (index >= 0 && index < Levels.Count)
                return Levels[index];
            return null;
        }
    }
}
