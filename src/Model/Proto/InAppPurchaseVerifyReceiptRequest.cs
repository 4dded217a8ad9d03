using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class InAppPurchaseVerifyReceiptRequest
	{
		/// <summary>
		/// Tags 1 and 2 match InAppPurchaseInitRequest, but the later tags hold different fields.
		/// </summary>
		[ProtoMember(1)] public string itemId = "";
		[ProtoMember(2)] public StoreEnumProto store;
		[ProtoMember(3)] public string transactionId = "";
		[ProtoMember(4)] public string receipt = "";
		[ProtoMember(5)] public string currency = "";
		[ProtoMember(6)] public string countryCode = "";
	}
}
