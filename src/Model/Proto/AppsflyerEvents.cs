using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class AppsflyerEvents
	{
		/// <summary>
		/// Each decoded string is appended; order and duplicates are kept as received.
		/// </summary>
		[ProtoMember(1)] public List<string> events { get; } = new List<string>();
	}
}
