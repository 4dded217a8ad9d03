using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class InAppPurchaseInitReply
	{
		/// <summary>
		/// result is a bool here, unlike the enum result of InAppPurchaseCompletedMessage.
		/// </summary>
		[ProtoMember(1)] public bool result;
		[ProtoMember(2)] public string itemId = "";
		[ProtoMember(3)] public string txId = "";
	}
}
