using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Setting
{
    /// <summary>
    /// Clan rules from content, with the reward of each clan chest.
    /// </summary>
    public class ClanSettingsContentModel
    {
        private readonly Dictionary<string, RewardContentModel> chestRewards;

        public ClanSettingsContentModel(ClanSettingsMsg msg, List<ClanChestMsg> chests, IDictionary<string, RewardContentModel> rewards)
        {
            MaxMembers = msg.maxMembers;
            ClanDescriptionLength = new MinMaxModel(msg.clanDescriptionLength);
            RequiredTrophiesThreshold = msg.requiredTrophiesThreshold;
            // Every chest reward id must name a built reward.
            chestRewards = chests.ToDictionary(chest => chest.id, chest => rewards[chest.rewardId]);
        }

        public int MaxMembers { get; }

        /// <summary>
        /// The shortest and longest description a clan may have.
        /// </summary>
        public MinMaxModel ClanDescriptionLength { get; }

        /// <summary>
        /// The trophies a clan may ask of those who join, lowest first.
        /// </summary>
        public List<int> RequiredTrophiesThreshold { get; }

        public RewardContentModel GetChestReward(string chestId)
        {
            return chestRewards[chestId];
        }
    }
}
