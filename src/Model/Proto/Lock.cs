using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class Lock
	{
		[ProtoMember(1)] public string id = "";
	}
}
