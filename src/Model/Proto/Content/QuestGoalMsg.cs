using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class QuestGoalMsg
	{
		[ProtoMember(1)] public QuestGoalTypeEnumProto goalType;
		/// <summary>
		/// A float goal value that reads 0 when absent.
		/// </summary>
		[ProtoMember(2)] public float value;
	}
}
