using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class CanInvitePlayerRequest
	{
		/// <summary>
		/// A zero invitedPlayerId cannot be told apart from an absent one.
		/// </summary>
		[ProtoMember(1)] public int invitedPlayerId;
	}
}
