using Assets.Code.Model.Content;

namespace Assets.Code.Model.Player
{
    /// <summary>
    /// The free boosters the player may open now: how many there are, and the free reward they are of.
    /// </summary>
    public class FreeBoosterModel : BaseUpdatableModel
    {
        private FreeRewardContentModel freeReward;
        private int amount;

        public void Update(FreeRewardContentModel freeReward, int amount)
        {
            Lock();
            UpdateValue(ref this.freeReward, freeReward);
            UpdateValue(ref this.amount, amount);
            Unlock();
        }

        public FreeRewardContentModel FreeReward
        {
            get { return freeReward; }
        }

        public int Amount
        {
            get { return amount; }
        }
    }
}
