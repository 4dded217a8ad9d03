using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class Price
	{
		/// <summary>
		/// This wraps a repeated SinglePrice so that one price can hold several entries.
		/// </summary>
		[ProtoMember(1)] public List<SinglePrice> prices { get; } = new List<SinglePrice>();
	}
}
