using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class EventConditionMsg
	{
		/// <summary>
		/// conditionType is a string here, unlike the enum in ConditionMsg.
		/// </summary>
		[ProtoMember(1)] public string conditionType = "";
		[ProtoMember(2)] public string condition = "";
	}
}
