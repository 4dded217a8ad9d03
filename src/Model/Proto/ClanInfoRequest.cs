using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClanInfoRequest
	{
		/// <summary>
		/// clanId is long, the same type as ApplyToClanRequest.clanId.
		/// </summary>
		[ProtoMember(1)] public long clanId;
	}
}
