using Assets.Code.Model.Proto.Content;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class SinglePrice
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// ProtoEnumUtils turns this into ResourceType by member name, so names must match.
		/// </summary>
		[ProtoMember(2)] public ResourceTypeEnumProto resource;
		[ProtoMember(3)] public int price;
	}
}
