using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class TutorialDuelStartMessage
	{
		[ProtoMember(1)] public string fisheryId = "";
		[ProtoMember(2)] public PlayerProfile opponentProfile;
		/// <summary>
		/// Both nested messages stay null when omitted; only fisheryId defaults to empty.
		/// </summary>
		[ProtoMember(3)] public InDuelInfo inDuelInfo;
	}
}
