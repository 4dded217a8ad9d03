using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClaimShortEventRewardReply
	{
		/// <summary>Null when the threshold is not reached or its reward was claimed already.</summary>
		[ProtoMember(1)] public RewardInfo reward;
	}
}
