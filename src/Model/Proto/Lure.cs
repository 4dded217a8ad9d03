using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class Lure
	{
		[ProtoMember(1)] public string id = "";
	}
}
