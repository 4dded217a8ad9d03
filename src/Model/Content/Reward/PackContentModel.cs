/*
 * Builds a reward pack from its message. PackElementsContentModel resolves and sorts the elements,
 * and the pack takes its small icon, large icon and asset model from the first element in sorted
 * order. Every list and First* accessor forwards to that inner object, so the pack is fully built
 * once the constructor returns.
 */
using System.Collections.Generic;
using Assets.Code.Enums;
using Assets.Code.Model.Content.Item;
using Assets.Code.Model.Content.Item.Booster;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Reward
{
	public class PackContentModel : ModelItemContentModel
	{
		private readonly PackElementsContentModel packElements;

		public PackContentModel(PackMsg packModel,
			Dictionary<PackElementType, Dictionary<string, PackElementContentModel>> packElementModels, 
			IDictionary<string,BoosterParamsContentModel> boosterParams) : base(packModel.id, packModel.translationId)
		{
			packElements = new PackElementsContentModel(
				packModel.packElements, 
				packElementModels, 
				boosterParams);

			// Runs after packElements is built because it reads the sorted first element. A pack
			// message with no elements leaves FirstPackElement null, so this call needs at least
			// one element.
			Setup(FirstPackElement.Pack.SmallIcon, FirstPackElement.Pack.LargeIcon, FirstPackElement.Pack.AssetModel);
		}

		internal MinMaxModel GetResourceAmount(ResourceType resourceType)
		{
			return packElements.GetResourceAmount(resourceType);
		}

		public List<PackAmountElementContentModel> PackElementModels => packElements.PackElementModels;
		public List<PackAmountElementContentModel> UnsortedPackElementModels => packElements.UnsortedPackElementModels;
		public List<PackAmountElementContentModel> ItemPackElementModels => packElements.ItemPackElementModels;
		public List<PackAmountElementContentModel> ResourcePackElementModels => packElements.ResourcePackElementModels;
		public List<PackAmountElementContentModel> BoosterPackElementModels => packElements.BoosterPackElementModels;
		public List<PackAmountElementContentModel> RandomLuresElementModels => packElements.RandomLuresElementModels;

		public PackAmountElementContentModel FirstPackElement => packElements.FirstPackElement;

		public PackElementContentModel FirstBooster => packElements.FirstBooster;

		public PackElementContentModel FirstBuff => packElements.FirstBuff;

		public PackElementContentModel FirstLure => packElements.FirstLure;

		/// <summary>
		/// Forwards to FirstRod, which picks the first GEAR-typed element from the item list.
		/// </summary>
		public PackElementContentModel FirstExtendedGear => packElements.FirstRod;

		public List<PackAmountElementContentModel> LurePackElementModels => packElements.LurePackElementModels;

		/// <summary>
		/// Works only when the first booster element is a BoosterPackElementContentModel. Otherwise
		/// the as cast yields null before Booster is read.
		/// </summary>
		public BoosterContentModel FirstBoosterItem => 
			(FirstBooster as BoosterPackElementContentModel).Booster;
	}
}
