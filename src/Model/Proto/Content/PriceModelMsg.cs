using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class PriceModelMsg
	{
		/// <summary>
		/// Never null, but empty when the payload carries no prices.
		/// </summary>
		[ProtoMember(1)] public List<SinglePriceModelMsg> prices { get; } = new List<SinglePriceModelMsg>();
	}
}
