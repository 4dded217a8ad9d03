using Assets.Code.Model.Proto.Content;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class Resource
	{
		[ProtoMember(1)] public ResourceTypeEnumProto type;
		/// <summary>
		/// amount is a long, wider than the int prices used elsewhere.
		/// </summary>
		[ProtoMember(2)] public long amount;
	}
}
