using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class DiscardFromClanRequest
	{
		/// <summary>
		/// playerId is an int, matching LoginReply.playerId and PlayerProfileRequest.playerId.
		/// </summary>
		[ProtoMember(1)] public int playerId;
	}
}
