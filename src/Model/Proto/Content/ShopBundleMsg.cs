using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ShopBundleMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string shopModel = "";
		[ProtoMember(3)] public float valueMultiplier;
		[ProtoMember(4)] public float valuePercent;
		[ProtoMember(5)] public string rewardId = "";
		/// <summary>
		/// There are two price sources, price and inGamePrice, and either may be null when omitted.
		/// </summary>
		[ProtoMember(6)] public InAppPurchasePriceMsg price;
		[ProtoMember(7)] public PriceModelMsg inGamePrice;
		[ProtoMember(8)] public string titleTranslationId = "";
	}
}
