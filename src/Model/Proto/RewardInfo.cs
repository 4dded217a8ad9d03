using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class RewardInfo
	{
		/// <summary>
		/// An absent sc reads as 0, and both ids start as empty strings.
		/// </summary>
		[ProtoMember(1)] public string rewardId = "";
		[ProtoMember(2)] public int sc;
		[ProtoMember(3)] public string timedBoosterId = "";
	}
}
