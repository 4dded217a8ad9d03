using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class RodInfo
	{
		/// <summary>
		/// Tags 2 and 3 hold different fields than in Rod, so the two messages are not
		/// byte-compatible.
		/// </summary>
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public long level;
		[ProtoMember(3)] public List<RodProperty> properties { get; } = new List<RodProperty>();
	}
}
