/*
 * Builds a rod property from its proto message and resolves its redraw price and modifier icon.
 * The property keeps its tag sets in a dictionary keyed by set id. The static ToValueText helpers
 * format values for display, and Description uses them to fill in the min and max of the
 * property's range.
 */
using Assets.Code.Enums;
using Assets.Code.Model.Content.Price;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using System.Collections.Generic;
using System.Globalization;

namespace Assets.Code.Model.Content.Item.Gear {
	public class RodPropertyContentModel : TranslatableItemContentModel {
		private readonly Dictionary<string, List<string>> tags;

		public RodPropertyContentModel(RodPropertyMsg msg, PropertyRedrawPriceContentModel redrawPrice, IDictionary<string, RodModificatorIconContentModel> rodModificatorIcons) : base(msg.id, msg.translationId) {
			RedrawPrice = redrawPrice.RedrawPrice;
			// The key is the enum value's ToString name, so icon ids must match the modifier type
			// names exactly.
			ModificatorIcon = rodModificatorIcons[msg.rodModificator.modificatorType.ToString()].ModificatorIcon;
			DescriptionId = msg.descriptionId;
			Precision = msg.rodModificator.increaseBy;
			DisplayType = ProtoEnumUtils.Convert(msg.rodModificator.modificatorDisplay);
			Translation = msg.translation;
			Range = new MinMaxModel(msg.rodModificator.range);
			tags = new Dictionary<string, List<string>>();
			// A repeated set id overwrites the earlier entry rather than throwing.
			msg.rodModificator.possibleTags.ForEach(possibleTags => tags[possibleTags.id] = possibleTags.tagsList);
		}

		/// <summary>
		/// An empty set id returns a fresh empty list, and any other id that is not stored throws
		/// KeyNotFoundException.
		/// </summary>
		public List<string> GetTagSet(string setId) { return setId == "" ? new List<string>() : tags[setId]; }

		public IEnumerable<string> GetTagsIds() { return tags.Keys; }

		public PriceContentModel RedrawPrice { get; }
		public AssetBundleEntryModel ModificatorIcon { get; }
		public string DescriptionId { get; }
		public float Precision { get; }
		/// <summary>
		/// A step size of 0.01 or more counts as integer precision, and percentages then show as
		/// whole numbers.
		/// </summary>
		public bool IsIntegerPrecision => Precision >= 0.01f;
		public RodPropertyModificatorDisplay DisplayType { get; }
		public ParametrizedTranslationMsg Translation { get; }
		private MinMaxModel Range { get; }

		/// <summary>
		/// The range ends are always formatted with integer precision set to true. With PERCENT and
		/// a range of 0.05 to 0.125, this gives 5% and 12%.
		/// </summary>
		public string Description => Lockit.GetLockit(DescriptionId)
										.Replace("{min}", ToValueText(Range.Min, DisplayType, true))
										.Replace("{max}", ToValueText(Range.Max, DisplayType, true));

		public static string ToValueText(float rawValue, RodPropertyModificatorDisplay displayType, bool isIntegerPrecision) {
			switch (displayType) {
				case RodPropertyModificatorDisplay.PERCENT:
					return ToPercentageValueText(rawValue, isIntegerPrecision);
				case RodPropertyModificatorDisplay.NORMAL:
					return ToNormalValueText(rawValue);
				case RodPropertyModificatorDisplay.TIME:
					return ToTimeValueText(rawValue);
			}
			// Display types without a case fall back to the plain invariant-culture number.
			return ToNormalValueText(rawValue);
		}

		private static string ToPercentageValueText(float rawValue, bool isIntegerPrecision) {
			var precision = 100.0f * rawValue;
			// With integer precision the int cast truncates; otherwise the value is rounded to one
			// decimal. For 0.1234 this gives 12% or 12.3%.
			return isIntegerPrecision ? $"{(int)precision}%" : $"{precision:0.0}%";
		}

		private static string ToNormalValueText(float rawValue) { return rawValue.ToString(CultureInfo.InvariantCulture); }

		/// <summary>
		/// The value is concatenated in the current culture, unlike ToNormalValueText, so 2.5
		/// becomes 2.5 followed by the localized seconds suffix.
		/// </summary>
		private static string ToTimeValueText(float rawValue) { return rawValue + Lockit.GetLockit("seconds_shortcut"); }
	}
}
