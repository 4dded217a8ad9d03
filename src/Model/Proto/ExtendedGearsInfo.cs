using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ExtendedGearsInfo
	{
		/// <summary>
		/// This wraps a repeated field so the list can be nested as a single message.
		/// </summary>
		[ProtoMember(1)] public List<ExtendedGear> extendedGears { get; } = new List<ExtendedGear>();
	}
}
