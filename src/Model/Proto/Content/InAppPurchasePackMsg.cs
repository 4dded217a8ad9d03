using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class InAppPurchasePackMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string translationId = "";
		[ProtoMember(3)] public string rewardId = "";
		/// <summary>
		/// A missing store reads as value 0 of StoreEnumProto.
		/// </summary>
		[ProtoMember(4)] public StoreEnumProto store;
		[ProtoMember(5)] public bool isCurrency;
		[ProtoMember(6)] public int order;
	}
}
