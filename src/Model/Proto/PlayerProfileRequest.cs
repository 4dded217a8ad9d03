using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class PlayerProfileRequest
	{
		/// <summary>
		/// playerId reads as 0 when absent.
		/// </summary>
		[ProtoMember(1)] public int playerId;
	}
}
