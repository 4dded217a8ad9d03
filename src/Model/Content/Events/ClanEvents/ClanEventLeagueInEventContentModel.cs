/*
 * Builds one league's part of a clan event: its goal intervals, the clan league with the same id,
 * and a reward for each place.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Content.Clans;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Events.ClanEvents
{
	public class ClanEventLeagueInEventContentModel
	{
		public string Id { get; }
		public List<ClanEventIntervalContentModel> Intervals { get; }
		public List<ClanEventRewardForPlaceInLeagueContentModel> Rewards { get; }
		public ClanLeagueContentModel League { get; }


		public ClanEventLeagueInEventContentModel(ClanEventLeagueMsg msg, IDictionary<string, RewardContentModel> allRewards,
			IReadOnlyDictionary<string, ClanLeagueContentModel> allClanEventLeagues)
		{
			Id = msg.id;
			Intervals = msg.intervals.Select(i => new ClanEventIntervalContentModel(i)).ToList();
			// Throws KeyNotFoundException when the event league id has no matching clan league.
			League = allClanEventLeagues[msg.id];
			Rewards = msg.clanRewards.Select(r => new ClanEventRewardForPlaceInLeagueContentModel(r, allRewards, League))
				.ToList();

			// Pads Rewards with empty rewards up to six entries. For example, 2 configured rewards
			// add i = 2 to 5, which gives places 3 to 6. A list that already has six or more
			// entries is left unchanged.
			for (int i = Rewards.Count; i <= 5; i++)
			{
				Rewards.Add(new ClanEventRewardForPlaceInLeagueContentModel(i+1, League));
			}
		}
	}
}
