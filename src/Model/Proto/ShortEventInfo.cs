using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ShortEventInfo
	{
		[ProtoMember(1)] public EventInstanceId id;
		[ProtoMember(2)] public EventStatusEnumProto status;
		[ProtoMember(3)] public int timeToStart;
		[ProtoMember(4)] public int timeToEnd;
		/// <summary>The basket of the event the player plays.</summary>
		[ProtoMember(5)] public string basketId = "";
		[ProtoMember(6)] public int points;
		[ProtoMember(7)] public List<ShortEventIntervalInfo> intervals { get; } = new List<ShortEventIntervalInfo>();
		[ProtoMember(8)] public List<ShortEventGoalProgressInfo> goals { get; } = new List<ShortEventGoalProgressInfo>();
		/// <summary>The thresholds whose reward the player has claimed.</summary>
		[ProtoMember(9)] public List<string> claimedThresholds { get; } = new List<string>();
	}
}
