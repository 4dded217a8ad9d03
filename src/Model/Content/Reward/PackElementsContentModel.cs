/*
 * Sorts a pack's element messages into ready-to-use lists. The constructor turns each message into
 * a PackAmountElementContentModel, and AddElement puts it into the combined list, the unsorted
 * list and one category list before everything is sorted. A random-lure message expands into one
 * element for each rarity the booster guarantees. The First* getters search the sorted lists on
 * first use and cache the result in private fields, so a cached value does not follow later
 * changes to the lists.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.Content.Item.Booster;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;

namespace Assets.Code.Model.Content.Reward
{
	public class PackElementsContentModel
	{
		/// <summary>
		/// Shared icon instances, one for each rarity, returned by CreateLureRewardIcon.
		/// </summary>
		private static readonly AssetBundleEntryModel CommonLureCardRewardIcon = AssetBundleEntryModel.Create("resources/icons/small", "commonCardReward");
		private static readonly AssetBundleEntryModel RareLureCardRewardIcon = AssetBundleEntryModel.Create("resources/icons/small", "rareCardReward");
		private static readonly AssetBundleEntryModel EpicLureCardRewardIcon = AssetBundleEntryModel.Create("resources/icons/small", "epicCardReward");
		private static readonly AssetBundleEntryModel MythicalLureCardRewardIcon = AssetBundleEntryModel.Create("resources/icons/small", "mythicalCardReward");
		private static readonly AssetBundleEntryModel LegendaryLureCardRewardIcon = AssetBundleEntryModel.Create("resources/icons/small", "mythicalCardReward");
		private static readonly AssetBundleEntryModel SpecialLureCardRewardIcon = AssetBundleEntryModel.Create("resources/icons/small", "mythicalCardReward");

		/// <summary>
		/// Set by SortElements. The other four fields are filled on first use by their First*
		/// getters.
		/// </summary>
		private PackAmountElementContentModel firstPackElement;
		private PackAmountElementContentModel firstBooster;
		private PackAmountElementContentModel firstBuff;
		private PackAmountElementContentModel firstLure;
		private PackAmountElementContentModel firstExtendedGear;

		public PackElementsContentModel(
			List<PackElementMsg> elementsMsg, 
			Dictionary<PackElementType, Dictionary<string, PackElementContentModel>> packElementModels,
			IDictionary<string,BoosterParamsContentModel> boosterParams)
		{
			// The capacity is only a hint: a random-lure message can add several elements, or
			// none.
			PackElementModels = new List<PackAmountElementContentModel>(elementsMsg.Count);
			UnsortedPackElementModels = new List<PackAmountElementContentModel>();
			ItemPackElementModels = new List<PackAmountElementContentModel>();
			ResourcePackElementModels = new List<PackAmountElementContentModel>();
			BoosterPackElementModels = new List<PackAmountElementContentModel>();
			RandomLuresElementModels = new List<PackAmountElementContentModel>();
			RodElementModels = new List<PackAmountElementContentModel>();

			foreach (var msg in elementsMsg)
			{
				var typeEnum = msg.packElementType.ToContentModel();

				if (typeEnum == PackElementType.RANDOM_LURES)
				{
					// boosterParams is indexed by the message id and throws KeyNotFoundException
					// if the id is missing. A booster that guarantees cards of two rarities adds
					// two elements, each with a fixed amount equal to its guaranteed count.
					var boosterRandomLures = GenerateRandomLuresPacks(boosterParams[msg.id]);
					foreach (var luresElement in boosterRandomLures)
					{
						var packAmountElement = new PackAmountElementContentModel(luresElement, luresElement.Amount, msg);
						AddElement(RandomLuresElementModels, packAmountElement);
					}
				}
				else
				{
					PackAmountElementContentModel packAmountElement;
					// Non-random elements are looked up by type, then by id. A missing key at
					// either level throws KeyNotFoundException.
					packAmountElement = new PackAmountElementContentModel(packElementModels[typeEnum][msg.id], msg.amount, msg);
					switch (typeEnum)
					{
						case PackElementType.RESOURCE:
							AddElement(ResourcePackElementModels, packAmountElement);
							break;
						case PackElementType.BOOSTER:
							AddElement(BoosterPackElementModels, packAmountElement);
							break;
						case PackElementType.ROD:
							AddElement(RodElementModels, packAmountElement);
							break;
						// Everything that is not a resource, booster or rod goes into the item
						// list, for example buffs, lures and gear.
						default:
							AddElement(ItemPackElementModels, packAmountElement);
							break;
					}
				}
			}
			Accumulate();
		}

		internal MinMaxModel GetResourceAmount(ResourceType resourceType)
		{
			var resourceTypeString = resourceType.ToString();
			// Compares PackId with the enum name using case-sensitive string equality. A pack
			// without that resource reports 0 to 0 rather than null.
			var resourceElement = ResourcePackElementModels.FirstOrDefault(rewardElementModel => rewardElementModel.PackId == resourceTypeString);
			if (resourceElement == null)
			{
				return new MinMaxModel(0, 0);
			}
			return resourceElement.Amount;
		}

		private void AddElement(List<PackAmountElementContentModel> currentElements, PackAmountElementContentModel elementToAdd)
		{
			// The same object goes into three lists. PackElementModels is sorted later, while
			// UnsortedPackElementModels keeps message order.
			PackElementModels.Add(elementToAdd);
			UnsortedPackElementModels.Add(elementToAdd);
			currentElements.Add(elementToAdd);
		}

		private void Accumulate()
		{
			SortElements();
		}

		private void SortElements()
		{
			// Each sort uses PackAmountElementContentModel.CompareTo, so the order is element
			// type, then rarity for random lures, then Id. UnsortedPackElementModels and
			// RodElementModels keep insertion order.
			ItemPackElementModels.Sort();
			ResourcePackElementModels.Sort();
			BoosterPackElementModels.Sort();
			PackElementModels.Sort();
			RandomLuresElementModels.Sort();
			// Taken after sorting, so this is the lowest element in type order, not the first one
			// in the message. It is null when the pack is empty.
			firstPackElement = PackElementModels.Count > 0 ? PackElementModels.First() : null;
		}

		public List<PackAmountElementContentModel> PackElementModels { get; }
		public List<PackAmountElementContentModel> UnsortedPackElementModels { get; }
		public List<PackAmountElementContentModel> ItemPackElementModels { get; }
		public List<PackAmountElementContentModel> ResourcePackElementModels { get; }
		public List<PackAmountElementContentModel> BoosterPackElementModels { get; }
		public List<PackAmountElementContentModel> RandomLuresElementModels { get; }
		public List<PackAmountElementContentModel> RodElementModels { get; }
		/// <summary>
		/// Filters the sorted item list on every read and returns a new list each time.
		/// </summary>
		public List<PackAmountElementContentModel> LurePackElementModels => ItemPackElementModels
			.Where(type => type.Pack.Type == PackElementType.LURE).ToList();

		public PackAmountElementContentModel FirstPackElement => firstPackElement;

		public PackElementContentModel FirstBooster
		{
			get
			{
				if (firstBooster == null)
				{
					// First throws InvalidOperationException when the pack has no booster. The
					// element found here is cached for later reads.
					firstBooster = BoosterPackElementModels.First();
				}
				return firstBooster.Pack;
			}
		}

		public PackElementContentModel FirstBuff
		{
			get
			{
				if (firstBuff == null)
				{
					// Throws InvalidOperationException if no item element is a BUFF.
					firstBuff = ItemPackElementModels.First(item => item.Pack.Type == PackElementType.BUFF);
				}
				return firstBuff.Pack;
			}
		}

		public PackElementContentModel FirstLure
		{
			get
			{
				if (firstLure == null)
				{
					firstLure = ItemPackElementModels.First(item => item.Pack.Type == PackElementType.LURE);
				}
				return firstLure.Pack;
			}
		}

		public PackElementContentModel FirstRod
		{
			get
			{
				if (firstExtendedGear == null)
				{
					// Searches only the item list for GEAR elements. ROD-typed elements are kept
					// in RodElementModels and are not searched here.
					firstExtendedGear = ItemPackElementModels.First(item => item.Pack.Type == PackElementType.GEAR);
				}
				return firstExtendedGear.Pack;
			}
		}

		private static List<RandomLuresPackElementContentModel> GenerateRandomLuresPacks(BoosterParamsContentModel boosterParams)
		{
			var list = new List<RandomLuresPackElementContentModel>();
			// Enum.GetValues returns the rarities in ascending value order. A rarity with a
			// guaranteed count of zero or less produces no element.
			foreach (RarityEnum rarity in System.Enum.GetValues(typeof(RarityEnum)))
			{
				if (boosterParams.GetAtLeastLureCardsAmountByRarity(rarity) > 0)
				{
					list.Add(new RandomLuresPackElementContentModel(boosterParams, rarity, CreateLureRewardIcon(rarity)));
				}
			}
			return list;
		}

		public static AssetBundleEntryModel CreateLureRewardIcon(RarityEnum rarity)
		{
			switch (rarity)
			{
				case RarityEnum.COMMON:
					return CommonLureCardRewardIcon;
				case RarityEnum.RARE:
					return RareLureCardRewardIcon;
				case RarityEnum.EPIC:
					return EpicLureCardRewardIcon;
				case RarityEnum.MYTHICAL:
					return MythicalLureCardRewardIcon;
				case RarityEnum.LEGENDARY:
					return LegendaryLureCardRewardIcon;
				case RarityEnum.SPECIAL:
					return SpecialLureCardRewardIcon;
			}
			// Any rarity not listed above gets a null icon.
			return null;
		}
	}
}
