using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class EventIdGoalMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string translationId = "";
		[ProtoMember(3)] public int points;
		[ProtoMember(4)] public int limit;
		/// <summary>
		/// requiredId on tag 5 is the only field beyond the four shared goal fields.
		/// </summary>
		[ProtoMember(5)] public string requiredId = "";
	}
}
