using Assets.Code.Model.Proto.Content;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class BuyShopItemRequest
	{
		[ProtoMember(1)] public string itemId = "";
		/// <summary>
		/// resource falls back to the enum's zero member when it is never assigned.
		/// </summary>
		[ProtoMember(2)] public ResourceTypeEnumProto resource;
	}
}
