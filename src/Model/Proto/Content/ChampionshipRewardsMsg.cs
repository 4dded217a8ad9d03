using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ChampionshipRewardsMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// Same shape as ChallengeRewardsMsg: id on tag 1 and rewards on tag 2.
		/// </summary>
		[ProtoMember(2)] public List<ChampionshipRewardMsg> rewards { get; } = new List<ChampionshipRewardMsg>();
	}
}
