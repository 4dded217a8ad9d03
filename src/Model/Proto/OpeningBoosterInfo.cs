using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class OpeningBoosterInfo
	{
		/// <summary>
		/// Tags 1 and 2 match OpenTimedBoosterReply, with prices added at tag 3.
		/// </summary>
		[ProtoMember(1)] public int index;
		[ProtoMember(2)] public int timeToOpen;
		[ProtoMember(3)] public List<TimedBoosterInstantOpenPrice> prices { get; } = new List<TimedBoosterInstantOpenPrice>();
	}
}
