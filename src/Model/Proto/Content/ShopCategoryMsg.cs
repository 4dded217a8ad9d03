using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ShopCategoryMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string translationId = "";
		[ProtoMember(3)] public int order;
		/// <summary>
		/// Item id strings in payload order; the list is never null.
		/// </summary>
		[ProtoMember(4)] public List<string> items { get; } = new List<string>();
	}
}
