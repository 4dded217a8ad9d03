using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ShortEventChampionshipTargetMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// Goals and conditions are separate lists with no pairing by index; both are never null.
		/// </summary>
		[ProtoMember(2)] public List<EventChampionshipGoalMsg> goals { get; } = new List<EventChampionshipGoalMsg>();
		[ProtoMember(3)] public List<EventConditionMsg> conditions { get; } = new List<EventConditionMsg>();
	}
}
