/*
 * Builds a lure from its proto message. It parses the rank into a rarity, links the target fish
 * when one is named, and builds one upgrade per listed upgrade id, passing the fish so upgrade
 * weights scale to it. Fishery is not set here; it is assigned later through its internal setter,
 * and NameText needs it whenever the lure has no fish.
 */
using Assets.Code.Enums;
using Assets.Code.Model.Content.Fish;
using Assets.Code.Model.Content.Price;
using Assets.Code.Model.Content.Setting;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using System;
using System.Collections.Generic;

namespace Assets.Code.Model.Content.Item.Lure {
	public class LureContentModel : ModelItemContentModel {
		public LureContentModel(IReadOnlyDictionary<string,FishContentModel> fish, LureMsg lureModel, IDictionary<string, LureUpgradeMsg> lureUpgradesMsg, SettingsContentModel settings) 
			: base(lureModel.id, lureModel.translationId) {
			// Enum.Parse is case-sensitive with this overload and throws when the rank text
			// matches no LureRarity name.
			Rarity = (LureRarity)Enum.Parse(typeof(LureRarity), lureModel.rank);
			// An empty id or the fishery.lure marker leaves Fish null, which makes
			// IsWeightValueAvailable false and Tags empty.
			if (!string.IsNullOrEmpty(lureModel.fishId) && lureModel.fishId != "fishery.lure") {
				Fish = fish[lureModel.fishId];
			}

			// Upgrades keep the message order, and index 0 is the base level read by FishIcon
			// below.
			LureUpgradeContentModel[] upgrades = new LureUpgradeContentModel[lureModel.listOfUpgrades.Count];
			for (int i = 0; i < upgrades.Length; i++) {
				upgrades[i] = new LureUpgradeContentModel(lureUpgradesMsg[lureModel.listOfUpgrades[i]], settings, Fish);
			}
			Upgrades = new LureUpgradesContentModel(upgrades);

			if (lureModel.sellPrice != null)
			{
				SellPrice = new SinglePriceContentModel(lureModel.sellPrice);
			}
			// Reads upgrade 0, so the message must list at least one upgrade or the array index
			// throws.
			FishIcon = Upgrades.GetUpgrade(0).LargeIcon;

			IsTimeLimited = lureModel.isTimeLimited;
			IsUseAmountLimited = lureModel.isConsumable;
		}

		public LureRarity Rarity { get; }
		public FishContentModel Fish { get; }
		public FisheryContentModel Fishery { get; internal set; }
		public LureUpgradesContentModel Upgrades { get; }
		public bool IsWeightValueAvailable => Fish != null;
		public SinglePriceContentModel SellPrice { get; }
		public AssetBundleEntryModel FishIcon { get; }
		public bool IsTimeLimited { get; }
		public bool IsUseAmountLimited { get; }

		private readonly List<string> emptyTagsList = new List<string> ();
		public List<string> Tags => Fish == null ? emptyTagsList : Fish.Tags;

		private string nameText;
		/// <summary>
		/// The name is cached after the first read. The lure's translation is formatted with the
		/// translated fish name, or with the fishery name when there is no fish.
		/// </summary>
		public string NameText => nameText ??
		                          (nameText = (Lockit.GetLockit (TranslationId, Lockit.GetLockit (Fish != null ? Fish.TranslationId : Fishery.TranslationId))));
	}
}
