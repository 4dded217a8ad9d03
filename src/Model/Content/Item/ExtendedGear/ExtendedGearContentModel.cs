/*
 * Builds an extended gear content model from its proto message, resolving upgrade, perk and
 * shuffle ids through dictionaries supplied by the caller. The basic and premium upgrade lists are
 * each sorted by required proficiency. Only after both are sorted does the constructor derive the
 * obsolete PerkSlots list, which pairs the two lists by index. CheckIfRodsFullyUnlocked combines
 * the lock flag with a level threshold.
 */
using Assets.Code.Model.Content.Price;
using Assets.Code.Model.Proto.Content;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Code.Model.Content.Item.ExtendedGear {
	public class ExtendedGearContentModel : ModelItemContentModel {
		public ExtendedGearContentModel(ExtendedGearMsg msg, IDictionary<string, ExtendedGearPerkContentModel> perks,
		                                IDictionary<string, ExtendedGearUpgradeContentModel> upgrades,
		                                IDictionary<string, ExtendedGearShuffleContentModel> shuffles)
			: base(msg.id, msg.basicTranslationId) {
			BasicAssetModel = AssetBundleEntryModel.Create(msg.basicGearModelAssetBundleEntry);
			PremiumAssetModel = AssetBundleEntryModel.Create(msg.premiumGearModelAssetBundleEntry);
			PremiumUpgradePrice = new PriceContentModel(msg.premiumUpgradePrice);
			BaseLine = AssetBundleEntryModel.Create(msg.lineModelAssetBundleEntry);
			PremiumLine = AssetBundleEntryModel.Create(msg.premiumLineModelAssetBundleEntry);

			// Each slot upgrade is looked up by its upgradeId, so an id absent from the dictionary
			// throws KeyNotFoundException from the indexer.
			Upgrades = msg.upgrades.ConvertAll(slotUpgrade => upgrades[slotUpgrade.upgradeId]);
			// List.Sort is not stable, so upgrades with equal ProficiencyNeeded may end up in
			// either relative order.
			Upgrades.Sort((u1, u2) => u1.ProficiencyNeeded.CompareTo(u2.ProficiencyNeeded));

			// Premium upgrades come as a plain id list rather than slot entries, but they resolve
			// and sort the same way.
			PremiumUpgrades = msg.premiumUpgrades.ConvertAll(id => upgrades[id]);
			PremiumUpgrades.Sort((u1, u2) => u1.ProficiencyNeeded.CompareTo(u2.ProficiencyNeeded));

			BasicTranslationId = msg.basicTranslationId;
			PremiumTranslationId = msg.premiumTranslationId;

			BasicLargeIcon = AssetBundleEntryModel.Create(msg.basicLargeIconAssetBundleEntry);
			BasicSmallIcon = AssetBundleEntryModel.Create(msg.basicSmallIconAssetBundleEntry);
			PremiumLargeIcon = AssetBundleEntryModel.Create(msg.premiumLargeIconAssetBundleEntry);
			PremiumSmallIcon = AssetBundleEntryModel.Create(msg.premiumSmallIconAssetBundleEntry);

			BasicDuelIcon = AssetBundleEntryModel.Create(msg.basicContestIconAssetBundleEntry);
			PremiumDuelIcon = AssetBundleEntryModel.Create(msg.premiumContestIconAssetBundleEntry);

			PremiumProficiencyMultiplier = msg.profficiencyMultiplier;

			ExtendedGearPackIcon = AssetBundleEntryModel.Create(msg.gearPackIcon);

			PerksShuffle = new PerksShuffleContentModel(msg.perksShuffle, perks.Values, shuffles);

			MinLevelToUnlockRods = msg.minLevelToUnlockRods;
			AreRodsLocked = msg.areRodsLocked;
			// This call must stay last because it reads both sorted upgrade lists. Run earlier, it
			// would find them unsorted or still null.
			MakeOldPerkSlotList();
		}

		public AssetBundleEntryModel BasicDuelIcon { get; }
		public AssetBundleEntryModel PremiumDuelIcon { get; }
		public AssetBundleEntryModel BasicAssetModel { get; }
		public AssetBundleEntryModel PremiumAssetModel { get; }
		public AssetBundleEntryModel ExtendedGearPackIcon { get; }
		public PriceContentModel PremiumUpgradePrice { get; }
		public AssetBundleEntryModel PremiumLine { get; }
		public AssetBundleEntryModel BaseLine { get; }
		public List<ExtendedGearUpgradeContentModel> Upgrades { get; }
		public List<ExtendedGearUpgradeContentModel> PremiumUpgrades { get; }
		public string BasicTranslationId { get; }
		public string PremiumTranslationId { get; }
		public AssetBundleEntryModel BasicLargeIcon { get; }
		public AssetBundleEntryModel BasicSmallIcon { get; }
		public AssetBundleEntryModel PremiumLargeIcon { get; }
		public AssetBundleEntryModel PremiumSmallIcon { get; }
		[Obsolete]
		public List<ExtendedGearPerkSlotContentModel> PerkSlots { get; private set; }
		public int PremiumProficiencyMultiplier { get; }
		public PerksShuffleContentModel PerksShuffle { get; }
		public int MinLevelToUnlockRods { get; }
		public bool AreRodsLocked { get; }

		[Obsolete]
		private void MakeOldPerkSlotList() {
			// The loop length is the longer list's count. At each index the basic upgrade wins if
			// it has a perk slot; otherwise the premium upgrade at that index is used. If neither
			// has one, no slot is added, so SlotIndex values can skip numbers. Example: basic [no
			// perk, perk] and premium [perk] give slots (premium, 0) and (basic, 1).
			int listLength = Math.Max(Upgrades.Count, PremiumUpgrades.Count);
			PerkSlots = new List<ExtendedGearPerkSlotContentModel>();
			for (int i = 0; i < listLength; i++) {
				if (i < Upgrades.Count && Upgrades[i].HasPerkSlot) {
					PerkSlots.Add(new ExtendedGearPerkSlotContentModel(this, Upgrades[i], i, false));
				} else if (i < PremiumUpgrades.Count && PremiumUpgrades[i].HasPerkSlot) {
					PerkSlots.Add(new ExtendedGearPerkSlotContentModel(this, PremiumUpgrades[i], i, true));
				}
			}
		}

		/// <summary>
		/// True only when the lock flag is off and the player level reaches the minimum. With a
		/// minimum of 10, level 10 gives true and level 9 gives false.
		/// </summary>
		public bool CheckIfRodsFullyUnlocked(int playerLevel) {
			return AreRodsLocked == false && MinLevelToUnlockRods <= playerLevel;
		}
	}
}
