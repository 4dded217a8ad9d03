/*
 * Gives views display colours for lure rarities and rod levels, and loads rod level header sprites
 * from Resources. The rarity colours are parsed once from hex strings when the class is first
 * used, and rod levels reuse them through an array indexed by level.
 */
using Assets.Code.Enums;
using UnityEngine;

namespace Assets.Code.Utils
{
    /// <summary>
    /// The colours and sprites the views give to rarities and rod levels.
    /// </summary>
    public static class Static
    {
        private const string RodLevelHeaderSpritesPath = "Sprites/RodLevelHeaders/";

        private static readonly Color CommonColor = ColorHelper.FromHex("B9B4A0FF");
        private static readonly Color RareColor = ColorHelper.FromHex("45B2FFFF");
        private static readonly Color EpicColor = ColorHelper.FromHex("C1E842FF");
        private static readonly Color MythicalColor = ColorHelper.FromHex("E170FFFF");
        private static readonly Color LegendaryColor = ColorHelper.FromHex("E17000FF");
        private static readonly Color SpecialColor = ColorHelper.FromHex("FFED00FF");

        /// <summary>
        /// Rod levels from 1 up take the rarity colours in order; a level past the last keeps the last.
        /// </summary>
        private static readonly Color[] RodLevelColors = { CommonColor, RareColor, EpicColor, MythicalColor, LegendaryColor };

        public static Color GetLureRarityColor(LureRarity rarity)
        {
            switch (rarity)
            {
                case LureRarity.RARE: return RareColor;
                case LureRarity.EPIC: return EpicColor;
                case LureRarity.LEGENDARY: return LegendaryColor;
                case LureRarity.MYTHICAL: return MythicalColor;
                case LureRarity.SPECIAL: return SpecialColor;
                // Any rarity not matched above gets the common colour.
                default: return CommonColor;
            }
        }

        public static Color GetRodLevelColor(int level)
        {
            // Level 3 gives index 2, EpicColor; level 0 or below gives index 0, CommonColor; level
            // 9 gives index 4, LegendaryColor.
            return RodLevelColors[Mathf.Clamp(level - 1, 0, RodLevelColors.Length - 1)];
        }

        public static Sprite GetRodLevelHeaderSprite(int level)
        {
            // Level 2 loads "Sprites/RodLevelHeaders/2". The sprite is loaded on every call and
            // comes back null when no such resource exists.
            return Resources.Load<Sprite>(RodLevelHeaderSpritesPath + level);
        }
    }
}
