using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class RewardInfo
	{
		[ProtoMember(1)] public string rewardId = "";
	}
}
