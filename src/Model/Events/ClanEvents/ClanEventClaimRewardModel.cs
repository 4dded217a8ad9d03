using Assets.Code.Model.ClaimableRewards;

namespace Assets.Code.Model.Events.ClanEvents
{
    /// <summary>
    /// A reward of a clan event waiting to be claimed: the event it is from (its title) and the
    /// reward.
    /// </summary>
    public class ClanEventClaimRewardModel
    {
        public ClanEventClaimRewardModel(string eventTitleId, ClaimableRewardModel reward)
        {
            EventTitleId = eventTitleId;
            Reward = reward;
        }

        public string EventTitleId { get; }

        public ClaimableRewardModel Reward { get; }
    }
}
