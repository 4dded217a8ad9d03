/*
 * Builds a clan event's display data and its per-league content, resolving rewards and clan
 * leagues from shared dictionaries. Leagues are sorted by the minimum of their prestige point
 * range, lowest first. The two getters find a league by id and return its rewards or its goal
 * intervals.
 */
using Assets.Code.Model.Proto.Content;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Content.Clans;
using Assets.Code.Model.Content.Reward;

namespace Assets.Code.Model.Content.Events.ClanEvents
{
    public class ClanEventContentModel
    {
        public string TitleId { get; }

        public string DescriptionId { get; }

        public AssetBundleEntryModel Icon { get; }

        public AssetBundleEntryModel Thumbnail { get; }

        public int ShowPriority { get; }
        public int Difficulty { get; }

        public List<ClanEventLeagueInEventContentModel> Leagues { get; }

        public ClanEventContentModel(ClanEventMsg msg, IDictionary<string, RewardContentModel> allRewards,
			IReadOnlyDictionary<string, ClanLeagueContentModel> allClanEventLeagues)
        {
            TitleId = msg.titleId;
            DescriptionId = msg.zdescription;
            Icon = AssetBundleEntryModel.Create(msg.icon);
            Thumbnail = AssetBundleEntryModel.Create(msg.thumbnail);
            ShowPriority = msg.showPriority;
            Difficulty = msg.levelDifficulty;
            // Each league constructor looks up its clan league by id, so the sort key is always
            // available once construction succeeds.
            Leagues = msg.leagues
                .Select(l => new ClanEventLeagueInEventContentModel(l, allRewards, allClanEventLeagues))
                    .OrderBy(l => l.League.PrestigePointsRange.Min).ToList();
        }

        public IEnumerable<ClanEventRewardForPlaceInLeagueContentModel> GetRewardsForLeague(string leagueId)
        {
            // First throws InvalidOperationException when no league has the given id. If ids
            // repeat, the league with the lowest prestige minimum is used.
            return Leagues.First(l => l.Id == leagueId).Rewards;
        }

        public IEnumerable<ClanEventIntervalContentModel> GetIntervalsForLeague(string leagueId)
        {
            // Same lookup and failure case as GetRewardsForLeague.
            return Leagues.First(l => l.Id == leagueId).Intervals;
        }
    }
}
