using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class SinglePriceModelMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// An absent resource decodes as enum value 0, and an absent price decodes as 0.
		/// </summary>
		[ProtoMember(2)] public ResourceTypeEnumProto resource;
		[ProtoMember(3)] public int price;
	}
}
