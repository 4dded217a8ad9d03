/*
 * Holds the per-source point breakdown of a catch, copied once from the server details, plus
 * whether luck was active.
 */
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Minigame
{

    public class FishingDetailsModel
    {
        public int PointsForLevel { get; }
        public int PointsForBuffs { get; }
        public int PointsForCombo { get; }
        public int PointsForLuck { get; }
        public int PointsForPerks { get; }
        public int PointsForGear { get; }

        /// <summary>
        /// Recomputed on each read; for parts 10, 5, 0, 3, 2 and 4 the total is 24.
        /// </summary>
        public int TotalPoints => PointsForLevel + PointsForBuffs + PointsForCombo + PointsForLuck + PointsForPerks + PointsForGear;

        public bool IsLuckActive { get; }

        public FishingDetailsModel(FishingDetails details, bool isLuckActive)
        {
            PointsForLevel = details.pointsForLevel;
            PointsForBuffs = details.pointsForBuffs;
            PointsForPerks = details.pointsForPerks;
            PointsForCombo = details.pointsForCombo;
            PointsForLuck = details.pointsForLuck;
            PointsForGear = details.pointsForGear;
            IsLuckActive = isLuckActive;
        }
    }
}
