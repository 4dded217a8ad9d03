using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ExtendedGear
	{
		[ProtoMember(1)] public string id = "";
	}
}
