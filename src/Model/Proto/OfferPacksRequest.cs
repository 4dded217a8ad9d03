using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	/// <summary>
	/// This is an empty message and encodes to zero bytes.
	/// </summary>
	[ProtoContract]
	public class OfferPacksRequest
	{
	}
}
