using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	/// <summary>
	/// An absent rangeMax or order decodes as 0, and an absent rangeInPercent decodes as false.
	/// </summary>
	[ProtoContract]
	public class ShortEventRankingRewardMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public bool rangeInPercent;
		[ProtoMember(3)] public int rangeMax;
		[ProtoMember(4)] public string rewardId = "";
		[ProtoMember(5)] public int order;
	}
}
