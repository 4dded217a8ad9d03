using System.Collections.Generic;
using Assets.Code.Enums;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.ClaimableRewards
{
    /// <summary>
    /// A reward the server has given the player, waiting to be shown and claimed.
    /// </summary>
    public class ClaimableRewardModel
    {
        /// <summary>
        /// The backpack gives the player's lures that the reward gives cards of.
        /// </summary>
        public ClaimableRewardModel(RewardInfo info, ContentModel content, BackpackModel backpack)
        {
            // A reward given without a content reward id is empty.
            Reward = string.IsNullOrEmpty(info.rewardId) ? new RewardContentModel() : content.GetReward(info.rewardId);
            SC = info.sc;
            // The timed booster the reward gives, if any.
            TimedBooster = string.IsNullOrEmpty(info.timedBoosterId) ? null : content.GetTimedBooster(info.timedBoosterId);
            Summary = new ClaimableRewardPartModel(CreateItems(content, backpack));
        }

        /// <summary>
        /// The elements of the reward's current pack (each at the top of its amount range), then the soft currency
        /// and the timed booster it gives.
        /// </summary>
        private List<ClaimableRewardItemModel> CreateItems(ContentModel content, BackpackModel backpack)
        {
            var items = new List<ClaimableRewardItemModel>();
            PackContentModel pack = Reward.CurrentPack;
            if (pack != null)
            {
                pack.PackElementModels.ForEach(e => items.Add(CreateItem(e.Pack, (int)e.Amount.Max, backpack)));
            }
            if (SC > 0)
            {
                items.Add(new ClaimableRewardItemModel(content.GetResourcePackElement(ResourceType.SOFT_CURRENCY), SC));
            }
            if (TimedBooster != null)
            {
                items.Add(new ClaimableRewardItemModel(content.GetPackElement(PackElementType.TIMED_BOOSTER, TimedBooster.Id), 1, TimedBooster));
            }
            return items;
        }

        private static ClaimableRewardItemModel CreateItem(PackElementContentModel pack, int amount, BackpackModel backpack)
        {
            var lure = pack as LurePackElementContentModel;
            return lure != null
                ? new ClaimableRewardItemModel<LureModel>(pack, amount, backpack.GetLure(lure.LureContentModel.Id))
                : new ClaimableRewardItemModel(pack, amount);
        }

        public RewardContentModel Reward { get; }

        /// <summary>
        /// The soft currency the reward gives.
        /// </summary>
        public int SC { get; }

        public TimedBoosterContentModel TimedBooster { get; }

        /// <summary>
        /// Everything the reward gives, as shown to the player.
        /// </summary>
        public ClaimableRewardPartModel Summary { get; }
    }
}
