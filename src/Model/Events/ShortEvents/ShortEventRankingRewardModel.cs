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
