using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class InviteToClanRequest
	{
		/// <summary>
		/// invitedPlayerId reads as 0 when absent, and message stays an empty string.
		/// </summary>
		[ProtoMember(1)] public int invitedPlayerId;
		[ProtoMember(2)] public string message = "";
	}
}
