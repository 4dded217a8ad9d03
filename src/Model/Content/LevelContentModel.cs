/*
 * Holds one player level: the id, experience needed and order index come from the message, and the
 * reward is one the caller has already resolved.
 */
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;


namespace Assets.Code.Model.Content
{
    public class LevelContentModel
    {
        public string Id { get; }

        public int ExpNeeded { get; }

        public int Index { get; }

        public RewardContentModel Reward { get;  }

        public LevelContentModel(LevelMsg msg, RewardContentModel reward)
        {
            Id = msg.id;
            ExpNeeded = msg.expNeeded;
            Index = msg.order;
            Reward = reward;
        }
    }
}
