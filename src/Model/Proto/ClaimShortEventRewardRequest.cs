using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClaimShortEventRewardRequest
	{
		/// <summary>
		/// id is a nested message and stays null until assigned.
		/// </summary>
		[ProtoMember(1)] public EventInstanceId id;
		[ProtoMember(2)] public string thresholdId = "";
	}
}
