/*
 * Base type for everything a pack can contain. Each subclass reports its PackElementType, and
 * CompareTo defines the order used when pack lists are sorted.
 */
using System;
using Assets.Code.Enums;
using Assets.Code.Model.Content.Item;

namespace Assets.Code.Model.Content.Reward
{
	public abstract class PackElementContentModel : ModelItemContentModel, IComparable
	{
		public PackElementContentModel(ModelItemContentModel item) : base(item.Id, item.TranslationId, item.PackIcon, item.PackIcon, item.AssetModel)
		{
		}

		public PackElementContentModel(IconItemContentModel item) : base(item.Id, item.TranslationId, item.PackIcon, item.PackIcon)
		{
		}

		public PackElementContentModel(string id, string translationId, AssetBundleEntryModel smallIcon, AssetBundleEntryModel largeIcon, AssetBundleEntryModel model = null)
			: base(id, translationId, smallIcon, largeIcon, model)
		{
		}

		public abstract PackElementType Type { get; }

		public virtual int CompareTo(object other)
		{
			var model = other as PackElementContentModel;
			if (model != null)
			{
				var typeCompare = Type.CompareTo(model.Type);
				// Random-lure elements from one booster share the booster's Id, so rarity breaks
				// the tie. The minus sign puts higher rarity values first: EPIC sorts before RARE
				// if EPIC has the larger enum value.
				if (typeCompare == 0 && other.GetType() == typeof(RandomLuresPackElementContentModel))
				{
					var rewardElement = this as RandomLuresPackElementContentModel;
					var otherRewardElement = other as RandomLuresPackElementContentModel;
					var rarityCompare = -rewardElement.Rarity.CompareTo(otherRewardElement.Rarity);
					if (rarityCompare != 0)
					{
						return rarityCompare;
					}
				}
				if (typeCompare != 0)
				{
					return typeCompare;
				}
				// Within the same type, Ids are compared ordinally, so "B" sorts before "a".
				return string.Compare(Id, model.Id, StringComparison.Ordinal);
			}
			throw new ArgumentException("Object is not a PackElementContentModel");
		}
	}
}
