/*
 * Describes one ranking reward tier: the upper bound of its range, its reward and its sort order.
 * The upper bound is read as a percentage when UsePercent is set.
 */
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;
using System.Collections.Generic;

namespace Assets.Code.Model.Content.Events.ShortEvents
{
	public class ShortEventRankingRewardContentModel
	{
		public string Id { get; }
		public bool UsePercent { get; }
		public int Max { get; }
		public RewardContentModel Reward { get; }
		public int Order { get;  }

		public ShortEventRankingRewardContentModel(ShortEventRankingRewardMsg msg, IDictionary<string, RewardContentModel> rewards)
		{
			Id = msg.id;
			UsePercent = msg.rangeInPercent;
			Max = msg.rangeMax;
			// An unknown rewardId throws KeyNotFoundException.
			Reward = rewards[msg.rewardId];
			Order = msg.order;
		}
	}
}
