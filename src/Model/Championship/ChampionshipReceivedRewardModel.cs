using Assets.Code.Model.ClaimableRewards;

namespace Assets.Code.Model.Championship
{
    /// <summary>
    /// The reward the player received for the place reached in a championship.
    /// </summary>
    public class ChampionshipReceivedRewardModel
    {
        public ChampionshipReceivedRewardModel(int place, ClaimableRewardModel reward)
        {
            Place = place;
            Reward = reward;
        }

        public int Place { get; }

        public ClaimableRewardModel Reward { get; }
    }
}
