using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	/// <summary>
	/// The tags line up with ShortEventIdTargetMsg; only the goal element type at tag 2 differs
	/// between them.
	/// </summary>
	[ProtoContract]
	public class ShortEventPerkTargetMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public List<EventPerkGoalMsg> goals { get; } = new List<EventPerkGoalMsg>();
		[ProtoMember(3)] public List<EventConditionMsg> conditions { get; } = new List<EventConditionMsg>();
	}
}
