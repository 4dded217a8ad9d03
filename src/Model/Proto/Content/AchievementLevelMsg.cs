using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class AchievementLevelMsg
	{
		[ProtoMember(1)] public string questId = "";
		[ProtoMember(2)] public string rewardId = "";
		/// <summary>
		/// order is an explicit field, so list position need not match level order.
		/// </summary>
		[ProtoMember(3)] public int order;
	}
}
