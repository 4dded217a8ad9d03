using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClaimFreeRewardReply
	{
		[ProtoMember(1)] public bool success;
		/// <summary>
		/// amount is a separate int beside reward; it reads 0 when absent.
		/// </summary>
		[ProtoMember(2)] public int amount;
		[ProtoMember(3)] public RewardInfo reward;
		[ProtoMember(4)] public PlayerUpdate player;
	}
}
