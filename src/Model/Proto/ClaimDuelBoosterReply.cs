using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClaimDuelBoosterReply
	{
		/// <summary>
		/// Both fields are messages and stay null if the payload lacks them.
		/// </summary>
		[ProtoMember(1)] public RewardInfo reward;
		[ProtoMember(2)] public DuelBoosterInfo duelBoosterInfo;
	}
}
