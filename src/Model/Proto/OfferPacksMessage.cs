using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class OfferPacksMessage
	{
		/// <summary>
		/// This holds only ids, and an empty list means no packs were sent.
		/// </summary>
		[ProtoMember(1)] public List<string> offerPackIds { get; } = new List<string>();
	}
}
