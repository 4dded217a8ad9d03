using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class InAppPurchasePriceMsg
	{
		/// <summary>
		/// Never null, only empty. It has no setter, so change its contents rather than the list.
		/// </summary>
		[ProtoMember(1)] public List<InAppPurchaseStorePriceMsg> prices { get; } = new List<InAppPurchaseStorePriceMsg>();
	}
}
