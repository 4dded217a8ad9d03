using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class RewardMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string translationId = "";
		[ProtoMember(3)] public List<RewardPackForIdMsg> rewardsForFishery { get; } = new List<RewardPackForIdMsg>();
		[ProtoMember(4)] public List<RewardPackForIdMsg> rewardsForLeague { get; } = new List<RewardPackForIdMsg>();
		/// <summary>
		/// A plain string, empty when absent, whereas the two pack lists above are never null.
		/// </summary>
		[ProtoMember(5)] public string defaultPack = "";
	}
}
