using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ShortEventBasketMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// Thresholds keep the order received; nothing here sorts them by goal or positionOnBar.
		/// </summary>
		[ProtoMember(2)] public List<ShortEventBasketThresholdMsg> thresholds { get; } = new List<ShortEventBasketThresholdMsg>();
		[ProtoMember(3)] public string rankingId = "";
		[ProtoMember(4)] public List<ShortEventTargetsGroupMsg> targetsGroup { get; } = new List<ShortEventTargetsGroupMsg>();
	}
}
