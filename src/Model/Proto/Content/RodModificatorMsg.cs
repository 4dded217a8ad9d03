using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class RodModificatorMsg
	{
		[ProtoMember(1)] public float increaseBy;
		[ProtoMember(2)] public RodModificatorDisplayEnumProto modificatorDisplay;
		[ProtoMember(3)] public RodModificatorTypeEnumProto modificatorType;
		/// <summary>
		/// Each tag list is a separate message, and duplicates are kept as received; range is null
		/// when omitted.
		/// </summary>
		[ProtoMember(4)] public List<TagsListMsg> possibleTags { get; } = new List<TagsListMsg>();
		[ProtoMember(5)] public MinMaxMsg range;
	}
}
