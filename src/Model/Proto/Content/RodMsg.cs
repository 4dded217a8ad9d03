using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class RodMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string translationId = "";
		[ProtoMember(3)] public string extendedGearId = "";
		/// <summary>
		/// Level order follows the payload, and the list is never null.
		/// </summary>
		[ProtoMember(4)] public List<RodLevelMsg> levels { get; } = new List<RodLevelMsg>();
		[ProtoMember(5)] public string fishery = "";
	}
}
