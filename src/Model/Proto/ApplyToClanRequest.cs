using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ApplyToClanRequest
	{
		/// <summary>
		/// clanId is declared long, the same type as ClanInfoRequest.clanId.
		/// </summary>
		[ProtoMember(1)] public long clanId;
	}
}
