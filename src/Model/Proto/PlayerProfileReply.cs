using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class PlayerProfileReply
	{
		/// <summary>
		/// profile stays null when tag 1 is absent.
		/// </summary>
		[ProtoMember(1)] public PlayerProfile profile;
	}
}
