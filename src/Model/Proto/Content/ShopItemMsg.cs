using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ShopItemMsg
	{
		[ProtoMember(1)] public string id = "";
	}
}
