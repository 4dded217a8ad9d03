using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ShortEventChallengeTargetMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// Goals and conditions are separate lists, and nothing pairs them by index.
		/// </summary>
		[ProtoMember(2)] public List<EventChallengeGoalMsg> goals { get; } = new List<EventChallengeGoalMsg>();
		[ProtoMember(3)] public List<EventConditionMsg> conditions { get; } = new List<EventConditionMsg>();
	}
}
