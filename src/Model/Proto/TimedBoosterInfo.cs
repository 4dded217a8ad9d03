using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class TimedBoosterInfo
	{
		/// <summary>
		/// openingBoosterInfo stays null when absent; the list is never null.
		/// </summary>
		[ProtoMember(1)] public OpeningBoosterInfo openingBoosterInfo;
		[ProtoMember(2)] public List<TimedBooster> timedBoosters { get; } = new List<TimedBooster>();
	}
}
