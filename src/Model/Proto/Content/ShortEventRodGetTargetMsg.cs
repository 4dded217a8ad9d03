using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	/// <summary>
	/// This has the same tags and field types as ShortEventNoneTargetMsg, so the encoded bytes are
	/// interchangeable.
	/// </summary>
	[ProtoContract]
	public class ShortEventRodGetTargetMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public List<EventNoneGoalMsg> goals { get; } = new List<EventNoneGoalMsg>();
		[ProtoMember(3)] public List<EventConditionMsg> conditions { get; } = new List<EventConditionMsg>();
	}
}
