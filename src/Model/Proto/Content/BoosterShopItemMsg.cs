using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class BoosterShopItemMsg
	{
		[ProtoMember(1)] public string id = "";
	}
}
