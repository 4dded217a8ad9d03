using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClaimAchievementReply
	{
		/// <summary>
		/// Nothing ties success to the other fields; achievement, reward and player can each be
		/// null.
		/// </summary>
		[ProtoMember(1)] public bool success;
		[ProtoMember(2)] public AchievementInfo achievement;
		[ProtoMember(3)] public RewardInfo reward;
		[ProtoMember(4)] public PlayerUpdate player;
	}
}
