/*
 * Describes a short event's ranking. Player and clan reward tiers are resolved from a shared
 * reward dictionary, and each list is sorted by its Order value. Three flags control which
 * rankings are shown.
 */
using Assets.Code.Model.Proto.Content;
using System.Collections.Generic;
using Assets.Code.Model.Content.Reward;

namespace Assets.Code.Model.Content.Events.ShortEvents
{
    public class ShortEventRankingContentModel
    {
        public string Id { get; }
        public List<ShortEventRankingRewardContentModel> Rewards { get; }

        public bool ShowRanking { get; }

        public bool ShowRankingInClan { get; }

        public bool ShowClanRanking { get; }

        public bool ShowAnyRanking
        {
            // True when at least one of the three ranking views is enabled.
            get { return ShowRanking || ShowRankingInClan || ShowClanRanking; }
        }

        public List<ShortEventRankingRewardContentModel> ClanRewards { get; }


        public ShortEventRankingContentModel(ShortEventRankingMsg proto, IDictionary<string, RewardContentModel> rewards)
        {
            Id = proto.id;
            Rewards = proto.rewards.ConvertAll(r => new ShortEventRankingRewardContentModel(r, rewards));
            ClanRewards = proto.clanRewards.ConvertAll(r => new ShortEventRankingRewardContentModel(r, rewards));
            // List.Sort is not stable, so tiers with equal Order may end up in any relative order.
            Rewards.Sort((r1, r2) => r1.Order.CompareTo(r2.Order));
            ClanRewards.Sort((r1, r2) => r1.Order.CompareTo(r2.Order));

            ShowRanking = proto.showRanking;
            ShowRankingInClan = proto.showRankingInClan;
            ShowClanRanking = proto.showClanRanking;
        }
    }
}
