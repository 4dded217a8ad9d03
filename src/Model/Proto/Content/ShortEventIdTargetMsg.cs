using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	/// <summary>
	/// goals is get-only, so decoding fills this same list and it is never null. Tags 1 to 3 follow
	/// ShortEventNoneTargetMsg, with a different goal type.
	/// </summary>
	[ProtoContract]
	public class ShortEventIdTargetMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public List<EventIdGoalMsg> goals { get; } = new List<EventIdGoalMsg>();
		[ProtoMember(3)] public List<EventConditionMsg> conditions { get; } = new List<EventConditionMsg>();
	}
}
