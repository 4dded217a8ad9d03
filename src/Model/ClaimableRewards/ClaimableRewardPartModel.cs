using System.Collections.Generic;

namespace Assets.Code.Model.ClaimableRewards
{
    /// <summary>
    /// A part of a reward and the items it gives, in the order they are shown.
    /// </summary>
    public class ClaimableRewardPartModel
    {
        public ClaimableRewardPartModel(List<ClaimableRewardItemModel> items)
        {
            Items = items;
        }

        public List<ClaimableRewardItemModel> Items { get; }
    }
}
