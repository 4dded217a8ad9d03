using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class RodGroupMsg
	{
		/// <summary>
		/// Null when omitted, while the three lists below are never null.
		/// </summary>
		[ProtoMember(1)] public MinMaxMsg randomAmount;
		[ProtoMember(2)] public List<GuaranteedRodMsg> guaranteedRods { get; } = new List<GuaranteedRodMsg>();
		[ProtoMember(3)] public List<RodGroupLevelMsg> levels { get; } = new List<RodGroupLevelMsg>();
		[ProtoMember(4)] public List<string> fisheries { get; } = new List<string>();
	}
}
