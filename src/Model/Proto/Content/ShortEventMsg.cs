using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ShortEventMsg
	{
		/// <summary>
		/// The wire layout is set by the tag numbers, not by field order. showPriority takes tag 5
		/// even though it follows baskets.
		/// </summary>
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string titleId = "";
		[ProtoMember(3)] public int levelDifficulty;
		[ProtoMember(4)] public List<ShortEventBasketRefMsg> baskets { get; } = new List<ShortEventBasketRefMsg>();
		[ProtoMember(5)] public int showPriority;
	}
}
