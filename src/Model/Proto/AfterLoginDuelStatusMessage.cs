using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class AfterLoginDuelStatusMessage
	{
		[ProtoMember(1)] public string fisheryId = "";
		/// <summary>
		/// The message fields stay null when absent, unlike fisheryId, which falls back to empty.
		/// </summary>
		[ProtoMember(2)] public PlayerProfile opponentProfile;
		[ProtoMember(3)] public FishToChooseInfo fishToChooseInfo;
		[ProtoMember(4)] public InDuelInfo inDuelInfo;
	}
}
