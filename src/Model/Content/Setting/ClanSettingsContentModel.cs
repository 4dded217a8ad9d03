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
            // Every chest reward id must name a built reward.
            chestRewards = chests.ToDictionary(chest => chest.id, chest => rewards[chest.rewardId]);
        }

        public int MaxMembers { get; }

        public RewardContentModel GetChestReward(string chestId)
        {
            return chestRewards[chestId];
        }
    }
}
