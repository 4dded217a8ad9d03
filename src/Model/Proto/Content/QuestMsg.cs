using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class QuestMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string translationId = "";
		/// <summary>
		/// Null when omitted, whereas conditions is always a non-null list.
		/// </summary>
		[ProtoMember(3)] public QuestGoalMsg goal;
		[ProtoMember(4)] public string reward = "";
		[ProtoMember(5)] public bool isFTUEChampionshipQuest;
		[ProtoMember(6)] public List<ConditionMsg> conditions { get; } = new List<ConditionMsg>();
	}
}
