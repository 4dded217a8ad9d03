/*
 * Maps a message to a star count for a lure rarity at a given level; the rank string must name a
 * LureRarity member exactly, or Enum.Parse throws.
 */
using Assets.Code.Enums;
using Assets.Code.Model.Proto.Content;


namespace Assets.Code.Model.Content
{
    public class StarsPerRarityPerLevelContentModel
    {
        public LureRarity Rarity { get; private set; }

        public int Stars { get; private set; }

        public int Level { get; private set; }

        public StarsPerRarityPerLevelContentModel(StarsPerRarityPerLevelMsg msg)
        {
            Rarity = (LureRarity)System.Enum.Parse(typeof(LureRarity), msg.rank);
            Stars = (int)msg.stars;
            Level = msg.level;
        }
    }
}
