using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ShortEventsReply
	{
		/// <summary>
		/// Getter-only list, so decoding adds events into it; it is never null.
		/// </summary>
		[ProtoMember(1)] public List<ShortEventInfo> events { get; } = new List<ShortEventInfo>();
	}
}
