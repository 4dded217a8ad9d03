using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	/// <summary>
	/// The tags line up with ShortEventNoneTargetMsg; only the element type of goals at tag 2
	/// differs.
	/// </summary>
	[ProtoContract]
	public class ShortEventIntTargetMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public List<EventIntGoalMsg> goals { get; } = new List<EventIntGoalMsg>();
		[ProtoMember(3)] public List<EventConditionMsg> conditions { get; } = new List<EventConditionMsg>();
	}
}
