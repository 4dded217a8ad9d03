using System;
using System.Collections.Generic;
using Assets.Code.Model.Content.Events.ShortEvents;
using Assets.Code.Model.Content.Reward;

namespace Assets.Code.Model.Events.ShortEvents
{
    /// <summary>
    /// A band of places in a short event's ranking and its reward: from Min to Max, places or percent
    /// of the players; marked when the player's place falls in it.
    /// </summary>
    public class ShortEventRankingRewardModel
    {
        public ShortEventRankingRewardModel(ShortEventRankingRewardContentModel content, int min, bool isPlayerReward)
        {
            Content = content;
            Min = min;
            IsPlayerReward = isPlayerReward;
        }

        /// <summary>
        /// The bands in their order, each starting after the band of its kind before it. The player's
        /// band is the first that holds the player's place (counted in percent of the players for a
        /// band in percent); an unranked player (place 0) has none.
        /// </summary>
        public static List<ShortEventRankingRewardModel> Create(IEnumerable<ShortEventRankingRewardContentModel> rewards, int place, int playersCount)
        {
            var models = new List<ShortEventRankingRewardModel>();
            int placeMax = 0;
            int percentMax = 0;
            bool found = place <= 0;
            foreach (ShortEventRankingRewardContentModel reward in rewards)
            {
                int value = reward.UsePercent ? (int)Math.Ceiling(place * 100.0 / Math.Max(playersCount, 1)) : place;
                int min = (reward.UsePercent ? percentMax : placeMax) + 1;
                bool isPlayers = !found && value <= reward.Max;
                found |= isPlayers;
                models.Add(new ShortEventRankingRewardModel(reward, min, isPlayers));
                if (reward.UsePercent)
                {
                    percentMax = reward.Max;
                }
                else
                {
                    placeMax = reward.Max;
                }
            }
            return models;
        }

        public ShortEventRankingRewardContentModel Content { get; }

        public int Min { get; }

        public int Max
        {
            get { return Content.Max; }
        }

        public bool UsePercent
        {
            get { return Content.UsePercent; }
        }

        public RewardContentModel Reward
        {
            get { return Content.Reward; }
        }

        public bool IsPlayerReward { get; }
    }
}
