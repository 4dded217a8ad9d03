/*
 * Models rewarded ad placements. Create picks a subclass from the message type, and each subclass
 * reads its extra settings from the shared parameter dictionary. Any other type falls back to the
 * base class. Availability is not stored but is asked of the ads manager on every read.
 */
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Managers;

namespace Assets.Code.Model.Content
{
    public class RewardedAdContentModel 
    {
        public string Id { get; }

        public RewardedAdType Type { get; }

        /// <summary>
        /// Queried live by placement Id on each access, so the result can change between reads.
        /// </summary>
        public bool IsAvailable => manager.IsPlacementAvailable(Id);

        /// <summary>
        /// Built from the message's id/value pairs, and duplicate ids make ToDictionary throw
        /// ArgumentException. Subclasses index it directly, so a required key that is absent throws
        /// KeyNotFoundException.
        /// </summary>
        protected readonly Dictionary<string, string> parameters;

        private readonly RewardedAdsManager manager;

        public static RewardedAdContentModel Create(RewardedAdsManager manager, RewardedAdMsg msg, IDictionary<string, RewardContentModel> rewards)
        {
            switch (msg.type)
            {
                case RewardedAdTypeEnumProto.FISHING_REWARD_MULTIPLIER:
                    return new RewardedAdFishingRewardMultiplierContentModel(manager, msg);
                case RewardedAdTypeEnumProto.SHOP_PACK:
                    // SHOP_PACK and REWARD both need the rewards dictionary to resolve their
                    // rewardId parameter.
                    return new ShopPackAdRewardedContentModel(manager, msg, rewards);
                case RewardedAdTypeEnumProto.REWARD:
                    return new RewardedAdWithRewardContentModel(manager, msg, rewards);
                case RewardedAdTypeEnumProto.TIMED_BOOSTER:
                    return new RewardedAdTimedBoosterContentModel(manager, msg);
                case RewardedAdTypeEnumProto.TIMED_BOOSTER_SPEEDUP:
                    return new RewardedAdTimedBoosterSpeedUpContentModel(manager, msg);
                default:
                    return new RewardedAdContentModel(manager, msg);
            }
        }

        protected RewardedAdContentModel(RewardedAdsManager manager, RewardedAdMsg msg)
        {
            this.manager = manager;
            Id = msg.id;
            Type = msg.type.ToContentModel();
            parameters = msg.parameters.ToDictionary(m => m.id, m => m.value);
        }
    }

    public class RewardedAdFishingRewardMultiplierContentModel : RewardedAdContentModel
    {
        public RewardedAdFishingRewardMultiplierContentModel(RewardedAdsManager manager, RewardedAdMsg msg) : base(manager, msg)
        {
        }
    }

    public class RewardedAdWithRewardContentModel : RewardedAdContentModel
    {
        public RewardContentModel Reward { get; }

        public RewardedAdWithRewardContentModel(RewardedAdsManager manager, RewardedAdMsg msg, IDictionary<string, RewardContentModel> rewards) : base(manager, msg)
        {
            // Two lookups are chained: first the rewardId parameter, then that id in rewards.
            Reward = rewards[parameters["rewardId"]];
        }
    }

    public class RewardedAdTimedBoosterContentModel : RewardedAdContentModel
    {
        public string TimedBoosterId { get; }

        public RewardedAdTimedBoosterContentModel(RewardedAdsManager manager, RewardedAdMsg msg) : base(manager, msg)
        {
            // Kept as the raw parameter string; it is not resolved against any dictionary here.
            TimedBoosterId = parameters["timedBoosterId"];
        }
    }

    public class RewardedAdTimedBoosterSpeedUpContentModel : RewardedAdContentModel
    {
        public RewardedAdTimedBoosterSpeedUpContentModel(RewardedAdsManager manager, RewardedAdMsg msg) : base(manager, msg)
        {
        }
    }
}
