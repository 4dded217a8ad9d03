using Assets.Code.Model.Content.Reward;

namespace Assets.Code.Model.Content
{
    /// <summary>
    /// The reward for the places of a ranking from MinPlace to MaxPlace.
    /// </summary>
    public class RankingRewardContentModel
    {
        public RankingRewardContentModel(int minPlace, int maxPlace, RewardContentModel reward)
        {
            MinPlace = minPlace;
            MaxPlace = maxPlace;
            Reward = reward;
        }

        public int MinPlace { get; }

        public int MaxPlace { get; }

        public RewardContentModel Reward { get; }
    }
}
