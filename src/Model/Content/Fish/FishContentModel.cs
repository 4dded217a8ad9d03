/*
 * Fish content built from a fish message and global settings. Icons and the model come from the
 * base item, rarity and bravery are parsed from strings, the weight range is derived from the
 * maximum, and tags are copied. Fishery and Lure are not set here; their setters are internal to
 * the assembly. NameText caches the translated name.
 */
using System.Collections.Generic;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Enums;
using Assets.Code.Model.Content.Setting;
using Assets.Code.Model.Content.Item;

namespace Assets.Code.Model.Content.Fish
{
    public class FishContentModel : ModelItemContentModel
    {
        private string nameText;       

        public FishContentModel(FishMsg fish, SettingsContentModel settings) : base(
            fish.id,
            fish.id,
            fish.iconAssetBundleEntry,
            fish.iconAssetBundleEntry,
            fish.modelAssetBundleEntry)
        {
            Category = fish.fishCategory;
            Hp = fish.hp;
            IsBoss = fish.isBoss;
            // Enum.Parse is case-sensitive here. It throws ArgumentException for an unknown rank
            // or bravery and ArgumentNullException for a null one.
            Rarity = (FishRarity) System.Enum.Parse(typeof(FishRarity), fish.rank);
            Bravery = (FishBravery) System.Enum.Parse(typeof(FishBravery), fish.bravery);                      
            // The minimum weight is the settings value used as a fraction of the maximum; for
            // example, a maximum of 10 with 0.2 gives 2.
            MinFishWeight = fish.maxWeight * settings.MinFishWeight;
            MaxFishWeight = fish.maxWeight;
            MinFishSizeOnScreen = fish.sizeOnScreen.min;
            MaxFishSizeOnScreen = fish.sizeOnScreen.max;
            ComboSizeZone = fish.comboSizeZone;
            InfoTranslationId = fish.infoTranslationId;
            DescriptionTranslationId = fish.descriptionTranslationId;
            MaxPoints = fish.maxPoints;
            Tags = new List<string>();
            // Without a tags message the list stays empty rather than null.
            if (fish.tags != null)
            {
                Tags.AddRange(fish.tags.tagsList);
            }
        }

        public List<string> Tags { get; private set; }

        public string Category { get; private set; }

        public int Hp { get; private set; }

        public bool IsBoss { get; private set; }

        public FishRarity Rarity { get; private set; }

        public FishBravery Bravery { get; private set; }

        public FisheryContentModel Fishery { get; internal set; }

        public Item.Lure.LureContentModel Lure { get; internal set; }

        public float MinFishWeight { get; private set; }

        public float MaxFishWeight { get; private set; }

        public float MinFishSizeOnScreen { get; private set; }

        public float MaxFishSizeOnScreen { get; private set; }

        public float ComboSizeZone { get; private set; }

        public string NameText
        {
            get
            {
                // Translated on first read and reused afterwards. A null result would be looked up
                // again on the next read.
                if (nameText == null)
                {
                    nameText = Utils.Lockit.GetLockit(TranslationId);
                }
                return nameText;
            }
        }

        public string InfoTranslationId { get; private set; }

        public string DescriptionTranslationId { get; private set; }

        public int MaxPoints { get; private set; }
    }
}
