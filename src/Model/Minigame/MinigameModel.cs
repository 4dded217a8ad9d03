using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Content.Fish;

namespace Assets.Code.Model.Minigame
{
    /// <summary>
    /// A fishing minigame: the fish fought and the reward for beating it when it is a boss.
    /// </summary>
    public class MinigameModel
    {
        public MinigameModel(FishContentModel fish, ClaimableRewardModel bossReward)
        {
            Fish = fish;
            BossReward = bossReward;
        }

        public FishContentModel Fish { get; }

        public ClaimableRewardModel BossReward { get; }
    }
}
