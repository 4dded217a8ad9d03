using Assets.Code.Model.Content.Reward;

namespace Assets.Code.Model.ClaimableRewards
{
    /// <summary>
    /// A reward item that gives the player one of the player's own things (a lure's cards, a rod).
    /// </summary>
    public class ClaimableRewardItemModel<T> : ClaimableRewardItemModel
    {
        public ClaimableRewardItemModel(PackElementContentModel pack, int amount, T item) : base(pack, amount)
        {
            Item = item;
        }

        public T Item { get; }
    }
}
