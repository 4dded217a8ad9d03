using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ShopItemMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string translationId = "";
		[ProtoMember(3)] public string rewardId = "";
		/// <summary>
		/// Null when omitted, so check it before reading price.prices.
		/// </summary>
		[ProtoMember(4)] public PriceModelMsg price;
		[ProtoMember(5)] public int order;
	}
}
