using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class InAppPurchasePackMsg
	{
		[ProtoMember(1)] public string id = "";
	}
}
