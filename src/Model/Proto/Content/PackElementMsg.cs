using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class PackElementMsg
	{
		[ProtoMember(1)] public List<PackParameterMsg> packParameters { get; } = new List<PackParameterMsg>();
		/// <summary>
		/// A missing type reads as BOOSTER, the zero member of PackElementTypeEnumProto.
		/// </summary>
		[ProtoMember(2)] public PackElementTypeEnumProto packElementType;
		[ProtoMember(3)] public string id = "";
		[ProtoMember(4)] public MinMaxMsg amount;
	}
}
