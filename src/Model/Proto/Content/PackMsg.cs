using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class PackMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string translationId = "";
		/// <summary>
		/// Element order is kept as received; the list is never null but may be empty.
		/// </summary>
		[ProtoMember(3)] public List<PackElementMsg> packElements { get; } = new List<PackElementMsg>();
	}
}
