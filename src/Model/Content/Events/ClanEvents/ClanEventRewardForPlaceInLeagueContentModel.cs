/*
 * Pairs a place in a clan event league with its reward. The first constructor resolves the reward
 * by id from the shared rewards. The second gives an empty RewardContentModel, which is used to
 * pad missing places.
 */
using Assets.Code.Model.Content.Clans;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;
using System.Collections.Generic;

namespace Assets.Code.Model.Content.Events.ClanEvents
{
	public class ClanEventRewardForPlaceInLeagueContentModel
	{
		public int Place { get; }
		public RewardContentModel Reward { get; }
		public ClanLeagueContentModel League { get; }

		public ClanEventRewardForPlaceInLeagueContentModel(ClanRewardMsg proto,
			IDictionary<string, RewardContentModel> allRewards, ClanLeagueContentModel league)
		{
			Place = proto.id;
			// An unknown rewardId throws KeyNotFoundException.
			Reward = allRewards[proto.rewardId];
			League = league;
		}

		public ClanEventRewardForPlaceInLeagueContentModel(int place, ClanLeagueContentModel league)
		{
			Place = place;
			Reward = new RewardContentModel();
			League = league;
		}
	}
}
