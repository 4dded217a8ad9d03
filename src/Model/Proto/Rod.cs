using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class Rod
	{
		/// <summary>
		/// instanceId is a ulong and level is a long, both wider than the int fields elsewhere. The
		/// lists keep wire order.
		/// </summary>
		[ProtoMember(1)] public ulong instanceId;
		[ProtoMember(2)] public string contentId = "";
		[ProtoMember(3)] public long level;
		[ProtoMember(4)] public bool isNew;
		[ProtoMember(5)] public List<RodProperty> properties { get; } = new List<RodProperty>();
		[ProtoMember(6)] public List<string> assignedLures { get; } = new List<string>();
	}
}
