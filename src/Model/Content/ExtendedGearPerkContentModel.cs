/*
 * Builds a gear perk from its message, converting its conditions and effects and then classifying
 * the perk by those conditions to pick an icon and a tint. A FISH condition takes precedence and
 * colours the icon by the fish's rarity. Otherwise an IN_CHAMPIONSHIP condition gives the
 * championship look, and anything else becomes the duel type. The icons and colours are static and
 * shared by all instances. Effects are looked up afterwards either by type or by enum name.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.Content.Fish;
using Assets.Code.Model.Content.Item;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using UnityEngine;

namespace Assets.Code.Model.Content
{
    public class ExtendedGearPerkContentModel : IconItemContentModel
    {
        private static AssetBundleEntryModel PerkIconFish = AssetBundleEntryModel.CreateFromResource("Icons/Perks/fishPerkIcon");
        private static AssetBundleEntryModel PerkIconChampionship = AssetBundleEntryModel.CreateFromResource("Icons/Perks/trophiePerkIcon");
        private static AssetBundleEntryModel PerkIconDuel = AssetBundleEntryModel.CreateFromResource("Icons/Perks/vsPerkIcon");

        private static Color PerkColorDuel = ColorHelper.FromHex("FF9A23FF");
        private static Color PerkColorChampionship = ColorHelper.FromHex("FFED00FF");

        private static Color PerkColorFishCommon = ColorHelper.FromHex("B9B4A0FF");
        private static Color PerkColorFishRare = ColorHelper.FromHex("45B2FFFF");
        private static Color PerkColorFishEpic = ColorHelper.FromHex("C1E842FF");
        private static Color PerkColorFishMythical = ColorHelper.FromHex("E170FFFF");
        private static Color PerkColorFishLegendary = ColorHelper.FromHex("E17000FF");

        public IEnumerable<ExtendedGearPerkConditionContentModel> Conditions { get; private set; }

        public List<ExtendedGearPerkEffectContentModel> Effects { get; private set; }

        public AssetBundleEntryModel Icon { get; private set; }

        public Color IconColor { get; private set; }

        /// <summary>
        /// The message's single icon entry is passed twice to the base, once for each icon slot.
        /// </summary>
        public ExtendedGearPerkContentModel(ExtendedGearPerkMsg msg, Dictionary<string, FishContentModel> allFish)
            : base(msg.id, msg.translationId, msg.iconAssetBundleEntry, msg.iconAssetBundleEntry)
        {
            Conditions = msg.conditions.ConvertAll(c => new ExtendedGearPerkConditionContentModel(c));
            Effects = msg.effects.ConvertAll(e => new ExtendedGearPerkEffectContentModel(e));

            ExtendedGearPerkConditionContentModel conditionFish = Conditions.FirstOrDefault(c => c.Type == ExtendedGearPerkConditionType.FISH);
            // Only the first FISH condition counts. Its Value must be a key of allFish, otherwise
            // the indexer throws KeyNotFoundException.
            Fish = (conditionFish != null) ? allFish[conditionFish.Value] : null;

            if (Fish != null)
            {
                Type = ExtendedGearPerkType.FISH;
                Icon = PerkIconFish;

                switch (Fish.Rarity)
                {
                    // A rarity not listed here leaves IconColor at the default Color value.
                    default: break;
                    case FishRarity.COMMON: IconColor = PerkColorFishCommon; break;
                    case FishRarity.RARE: IconColor = PerkColorFishRare; break;
                    case FishRarity.EPIC: IconColor = PerkColorFishEpic; break;
                    case FishRarity.MYTHICAL: IconColor = PerkColorFishMythical; break;
                    case FishRarity.LEGENDARY: IconColor = PerkColorFishLegendary; break;
                }
            }
            else if (Conditions.FirstOrDefault(c => c.Type == ExtendedGearPerkConditionType.IN_CHAMPIONSHIP) != null)
            {
                Type = ExtendedGearPerkType.IN_CHAMPIONSHIP;
                Icon = PerkIconChampionship;
                IconColor = PerkColorChampionship;
            }
            else
            {
                // This fallback covers every perk without a FISH or IN_CHAMPIONSHIP condition,
                // including a perk with no conditions at all.
                Type = ExtendedGearPerkType.IN_DUEL;
                Icon = PerkIconDuel;
                IconColor = PerkColorDuel;
            }
        }

        public ExtendedGearPerkEffectContentModel GetEffect(string str)
        {
            // The name must match an ExtendedGearPerkEffectType member exactly, because this
            // Enum.Parse overload is case-sensitive and throws ArgumentException otherwise.
            return GetEffect((ExtendedGearPerkEffectType)System.Enum.Parse(typeof(ExtendedGearPerkEffectType), str));
        }

        public ExtendedGearPerkEffectContentModel GetEffect(ExtendedGearPerkEffectType type)
        {
            // Returns the first effect of that type; First throws InvalidOperationException when
            // the perk has no such effect.
            return Effects.First(e => e.Type == type);
        }

        public FishContentModel Fish { get; private set; }

        public ExtendedGearPerkType Type { get; private set; }
    }
}
