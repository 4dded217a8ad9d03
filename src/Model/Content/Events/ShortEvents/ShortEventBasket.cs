/*
 * Resolves a basket message into content. Its thresholds are paired with their full threshold
 * records and rewards and sorted by goal. An optional ranking is looked up by id, and target
 * groups are sorted by start time. The Show* flags defer to the ranking only when one is
 * configured.
 */
using System.Collections.Generic;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Events.ShortEvents
{
    public class ShortEventBasket
    {
        public ShortEventBasket(ShortEventBasketMsg msg, List<ShortEventThresholdMsg> allTreshold, 
            List<ShortEventRankingContentModel> rankings, IDictionary<string, RewardContentModel> rewards, IReadOnlyDictionary<string, List<ShortEventGoalContentModel>> allGoals)
        {
            // Each threshold's full record is the first entry in allTreshold with the same id.
            // When none matches, Find passes the default value on.
            Thresholds = msg.thresholds.ConvertAll(t => new ShortEventThresholdContentModel(t.goal, t.positionOnBar,
                allTreshold.Find(h => h.id == t.id), rewards));
            // Sorts ascending by goal, so goals 300, 100 and 200 end up as 100, 200, 300.
            Thresholds.Sort((t1, t2) => t1.Goal.CompareTo(t2.Goal));

            Id = msg.id;
            HasRanking = !string.IsNullOrEmpty(msg.rankingId);

            if(HasRanking)
            {
                // Ranking is assigned only when the message names one. Otherwise it stays null,
                // and the Show* properties short-circuit on HasRanking before touching it.
                Ranking = rankings.Find(r => r.Id == msg.rankingId);
            }

            TargetsGroups = msg.targetsGroup.ConvertAll(g => new ShortEventTargetsGroup(g, allGoals));
            // The comparison subtracts start times in seconds, so earlier groups come first. For
            // example, 100 and 40 give 60, which places the 40-second group ahead.
            TargetsGroups.Sort((g1, g2) => g1.StartTime.AsSeconds() - g2.StartTime.AsSeconds());
        }

        public string Id { get; }

        public List<ShortEventThresholdContentModel> Thresholds { get; }

        public ShortEventRankingContentModel Ranking { get; }

        public List<ShortEventTargetsGroup> TargetsGroups { get; }

        public bool HasRanking { get;  }

        public bool ShowRanking => HasRanking && Ranking.ShowRanking;

        public bool ShowRankingInClan => HasRanking && Ranking.ShowRankingInClan;

        public bool ShowClanRanking => HasRanking && Ranking.ShowClanRanking;

        public bool ShowAnyRanking => HasRanking && Ranking.ShowAnyRanking;
    }
}
