/*
 * Builds one lure upgrade level from its proto message. A mean weight from the message's
 * distribution parameters and the global settings is scaled by the fish's maximum weight and
 * points, or by 100 when no fish is given. FormatedWeight shows the result in kilograms or as a
 * percentage.
 */
using Assets.Code.Model.Content.Price;
using Assets.Code.Model.Content.Setting;
using Assets.Code.Model.Proto.Content;
using UnityEngine;
using Assets.Code.Model.Content.Fish;

namespace Assets.Code.Model.Content.Item.Lure {
	public class LureUpgradeContentModel : ModelItemContentModel {

		public LureUpgradeContentModel(LureUpgradeMsg lureUpgrade, SettingsContentModel settings, FishContentModel fishModel) 
			: base(lureUpgrade.id, lureUpgrade.id, lureUpgrade.smallIconAssetBundleEntry, lureUpgrade.largeIconAssetBundleEntry, lureUpgrade.modelAssetBundleEntry) {
			UpgradePrice = new PriceContentModel(lureUpgrade.fusionPrice);
			// Probability is stored as a percentage, so 0.25 becomes 25.
			Probability = lureUpgrade.probablity * 100;

			float meanWeightValue = GetMeanWeightValue(lureUpgrade, settings);
			Weight = meanWeightValue;
			Points = meanWeightValue;

			FusionQuantity = lureUpgrade.fusionQuantity;

			// Weight and Points start from the same mean value and differ only through the fish's
			// two maximums.
			if (fishModel != null) {
				Weight *= fishModel.MaxFishWeight;
				Points *= fishModel.MaxPoints;
				IsWeightValueAvailable = true;
			} else {
				// Without a fish the value becomes a percentage, so 0.3 shows as 30%.
				Weight *= 100.0f;
				Points *= 100.0f;
			}

			FusionExpReward = lureUpgrade.fuseExpReward;
		}

		private float GetMeanWeightValue(LureUpgradeMsg lureUpgrade, SettingsContentModel settings)
		{
			// Takes e raised to the mean plus half the squared deviation, which is the log-normal
			// mean, then divides by 10 and adds the settings' minimum and added weight. For a mean
			// of 0 and a deviation of 0, this gives 0.1 plus those two settings.
			return Mathf.Pow(2.7182818284590452353602874713527f, lureUpgrade.meanWeight +
			                                                     Mathf.Pow(lureUpgrade.weightStandardDeviance, 2) /
			                                                     2)/10 +
			       settings.MinFishWeight + settings.AddedFishWeight;
		}

		public PriceContentModel UpgradePrice { get; protected set; }
		public float Probability { get; private set; }
		public bool IsWeightValueAvailable { get; private set; }
		public float Weight { get; private set; }
		public int FusionQuantity { get; private set; }
		public int FusionExpReward { get; private set; }

		/// <summary>
		/// Fish-based weights show one decimal with kg, and others show no decimals with %, both in
		/// the current culture. For example, 12.34 becomes 12.3kg, and 30.4 without a fish becomes
		/// 30%.
		/// </summary>
		public string FormatedWeight() {
			string symbol = IsWeightValueAvailable ? "kg" : "%";
			return Weight.ToString(LureWeightModifierFormat) + symbol;
		}

		private string LureWeightModifierFormat {
			get {
				if (!IsWeightValueAvailable) {
					return "F0";
				}
				return "F1";
			}
		}

		public float Points { get; private set; }
	}
}
