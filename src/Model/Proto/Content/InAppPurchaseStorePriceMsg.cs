using Assets.Code.Model.Proto;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	/// <summary>
	/// Pairs an id with a store; nothing here enforces one entry per store.
	/// </summary>
	[ProtoContract]
	public class InAppPurchaseStorePriceMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public StoreEnumProto store;
	}
}
