using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	/// <summary>
	/// Gives one card to a clan member's card request on the wall.
	/// </summary>
	[ProtoContract]
	public class DonateCardRequest
	{
		[ProtoMember(1)] public long requestId;
	}
}
