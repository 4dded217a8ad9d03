using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ConditionMsg
	{
		[ProtoMember(1)] public QuestConditionTypeEnumProto conditionType;
		/// <summary>
		/// value is a string whatever conditionType says.
		/// </summary>
		[ProtoMember(2)] public string value = "";
	}
}
