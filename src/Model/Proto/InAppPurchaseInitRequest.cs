using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class InAppPurchaseInitRequest
	{
		[ProtoMember(1)] public string itemId = "";
		[ProtoMember(2)] public StoreEnumProto store;
		[ProtoMember(3)] public string currency = "";
		/// <summary>
		/// price is a uint, so negative prices cannot be represented.
		/// </summary>
		[ProtoMember(4)] public uint price;
	}
}
