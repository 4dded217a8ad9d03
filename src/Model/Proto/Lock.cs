using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class Lock
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// locks keeps the sender's order, and an empty list means no entries were sent.
		/// </summary>
		[ProtoMember(2)] public List<SingleLock> locks { get; } = new List<SingleLock>();
	}
}
