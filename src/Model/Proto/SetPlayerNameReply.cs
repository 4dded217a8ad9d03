using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class SetPlayerNameReply
	{
		/// <summary>The profile with the new name; none when the name is refused.</summary>
		[ProtoMember(1)] public PlayerProfile profile;
	}
}
