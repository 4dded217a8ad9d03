using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ClanSettingsMsg
	{
		[ProtoMember(1)] public int maxMembers;
	}
}
