using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClanInfo
	{
		[ProtoMember(1)] public int id;
	}
}
