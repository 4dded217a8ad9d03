/*
 * Builds a RESOURCE pack element from a resource icon message. The lower-cased id becomes the
 * translation id, and the id is parsed into a ResourceType for ordering.
 */
using System;
using Assets.Code.Enums;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Reward
{
	public class ResourcePackElementContentModel : PackElementContentModel
	{
		public ResourcePackElementContentModel(ResourceIconMsg resourceIconModel)
			: base(resourceIconModel.id, resourceIconModel.id.ToLowerInvariant(), 
				  AssetBundleEntryModel.Create(resourceIconModel.smallIconAssetBundleEntry), 
				  AssetBundleEntryModel.Create(resourceIconModel.largeIconAssetBundleEntry))
		{
			// The parse ignores case and throws ArgumentException if the id names no ResourceType.
			ResourceType = (ResourceType) Enum.Parse(typeof(ResourceType), resourceIconModel.id, true);
		}

		public override int CompareTo(object other)
		{
			// Two resources are ordered by ResourceType value rather than by Id. Any other pairing
			// falls back to the base order.
			if (other is ResourcePackElementContentModel)
			{
				return ResourceType.CompareTo((other as ResourcePackElementContentModel).ResourceType);
			}
			return base.CompareTo(other);
		}

		public override PackElementType Type => PackElementType.RESOURCE;

		public ResourceType ResourceType { get; private set; }
	}
}
