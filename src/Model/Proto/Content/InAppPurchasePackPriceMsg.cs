using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class InAppPurchasePackPriceMsg
	{
		[ProtoMember(1)] public string currencyCode = "";
		[ProtoMember(2)] public string id = "";
		/// <summary>
		/// An integer, so fractional amounts can't be carried; absent reads as 0.
		/// </summary>
		[ProtoMember(3)] public int price;
	}
}
