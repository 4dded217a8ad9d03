using System.Collections.Generic;
using Assets.Code.Enums;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.ClaimableRewards
{
    /// <summary>
    /// A reward the server has given the player, waiting to be shown and claimed.
    /// </summary>
    public class ClaimableRewardModel
    {
        public ClaimableRewardModel(RewardInfo info, ContentModel content)
        {
            // A reward given without a content reward id is empty.
            Reward = string.IsNullOrEmpty(info.rewardId) ? new RewardContentModel() : content.GetReward(info.rewardId);
            SC = info.sc;
            // The timed booster the reward gives, if any.
            TimedBooster = string.IsNullOrEmpty(info.timedBoosterId) ? null : content.GetTimedBooster(info.timedBoosterId);
            Summary = new ClaimableRewardPartModel(CreateItems(content));
        }

        /// <summary>
        /// The elements of the reward's current pack (each at the top of its amount range), then the soft currency
        /// and the timed booster it gives.
        /// </summary>
        private List<ClaimableRewardItemModel> CreateItems(ContentModel content)
        {
            var items = new List<ClaimableRewardItemModel>();
            PackContentModel pack = Reward.CurrentPack;
            if (pack != null)
            {
                pack.PackElementModels.ForEach(e => items.Add(new ClaimableRewardItemModel(e.Pack, (int)e.Amount.Max)));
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
