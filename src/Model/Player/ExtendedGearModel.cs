using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Item.ExtendedGear;
using Assets.Code.Model.Content.Price;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Player
{
    /// <summary>
    /// The player's gear: basic or premium, the perks in its slots, and whether its rods are all
    /// open to the player. The model and line shown follow the premium flag.
    /// </summary>
    public class ExtendedGearModel : BaseUpdatableModel, IExtendedGearModel
    {
        private readonly ExtendedGearContentModel contentItem;
        private bool isPremium;
        private bool rodsFullyUnlocked;
        private int profficencyPoints;

        public ExtendedGearModel(ExtendedGearContentModel contentItem, ContentModel content)
        {
            this.contentItem = contentItem;
            Perks = new List<BasePerkModel>();
            PerkSlots = CreatePerkSlots();
        }

        /// <summary>
        /// Every perk id must name a content perk.
        /// </summary>
        public void Update(ExtendedGear gear, ContentModel content)
        {
            Lock();
            UpdateValue(ref isPremium, gear.isPremium);
            UpdateValue(ref rodsFullyUnlocked, gear.rodsFullyUnlocked);
            UpdateValue(ref profficencyPoints, gear.profficiencyPoints);
            Perks = gear.perks.ConvertAll(proto =>
            {
                var perk = new BasePerkModel();
                perk.Update(content, proto);
                return perk;
            });
            PerkSlots = CreatePerkSlots();
            SignalUpdate();
            Unlock();
        }

        public string Id
        {
            get { return contentItem.Id; }
        }

        public bool IsPremium
        {
            get { return isPremium; }
        }

        public bool RodsFullyUnlocked
        {
            get { return rodsFullyUnlocked; }
        }

        public string TranslationId
        {
            get { return isPremium ? contentItem.PremiumTranslationId : contentItem.BasicTranslationId; }
        }

        /// <summary>
        /// The fishery whose gear this is; null until the fisheries are given their gear.
        /// </summary>
        public FisheryModel Fishery { get; private set; }

        public void SetFishery(FisheryModel fishery)
        {
            Fishery = fishery;
        }

        public List<BasePerkModel> Perks { get; private set; }

        /// <summary>
        /// The gear's perk slots in the content's order, the perks in them in the order the server lists them.
        /// </summary>
        public List<ExtendedGearPerkSlotModel> PerkSlots { get; private set; }

        /// <summary>
        /// The slots a perk can be put in now: neither locked by level nor by premium.
        /// </summary>
        public List<ExtendedGearPerkSlotModel> UnlockedPerkSlots
        {
            get { return PerkSlots.Where(slot => slot.State == ExtendedGearPerkSlotState.EMPTY || slot.State == ExtendedGearPerkSlotState.FULL).ToList(); }
        }

        public PerksShuffleContentModel PerksShuffle
        {
            get { return contentItem.PerksShuffle; }
        }

        public int ProfficencyPoints
        {
            get { return profficencyPoints; }
        }

        /// <summary>
        /// The last upgrade whose proficiency the gear's points reach, the first at least.
        /// </summary>
        public int CurrentUpgradeIndex
        {
            get { return Math.Max(0, contentItem.Upgrades.Count(u => u.ProficiencyNeeded <= profficencyPoints) - 1); }
        }

        /// <summary>
        /// The upgrade after the current one; at the last upgrade, the last one.
        /// </summary>
        public int NextUpgradeIndex
        {
            get { return Math.Min(CurrentUpgradeIndex + 1, contentItem.Upgrades.Count - 1); }
        }

        /// <summary>
        /// The upgrades the gear's proficiency climbs, the current one among them.
        /// </summary>
        public List<ExtendedGearUpgradeContentModel> Upgrades
        {
            get { return contentItem.Upgrades; }
        }

        /// <summary>
        /// The basic track (the upgrades above); PremiumUpgrades is the premium one.
        /// </summary>
        public List<ExtendedGearUpgradeContentModel> RegularUpgrades
        {
            get { return contentItem.Upgrades; }
        }

        public List<ExtendedGearUpgradeContentModel> PremiumUpgrades
        {
            get { return contentItem.PremiumUpgrades; }
        }

        public PriceContentModel PremiumUpgradePrice
        {
            get { return contentItem.PremiumUpgradePrice; }
        }

        public ExtendedGearUpgradeContentModel CurrentUpgrade
        {
            get { return contentItem.Upgrades[CurrentUpgradeIndex]; }
        }

        public ExtendedGearUpgradeContentModel NextUpgrade
        {
            get { return contentItem.Upgrades[NextUpgradeIndex]; }
        }

        public int PremiumProfficiencyMultiplier
        {
            get { return contentItem.PremiumProficiencyMultiplier; }
        }

        public AssetBundleEntryModel AssetModel
        {
            get { return isPremium ? contentItem.PremiumAssetModel : contentItem.BasicAssetModel; }
        }

        public AssetBundleEntryModel LineModelAssetBundleEntry
        {
            get { return isPremium ? contentItem.PremiumLine : contentItem.BaseLine; }
        }

        private List<ExtendedGearPerkSlotModel> CreatePerkSlots()
        {
            return contentItem.PerkSlots
                .Select((slot, i) => new ExtendedGearPerkSlotModel(slot, i < Perks.Count ? Perks[i] : new BasePerkModel(), CurrentUpgradeIndex, isPremium))
                .ToList();
        }
    }
}
