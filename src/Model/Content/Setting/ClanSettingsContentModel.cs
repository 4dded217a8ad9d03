using System.Collections.Generic;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Setting
{
    /// <summary>
    /// Clan rules from content.
    /// </summary>
    public class ClanSettingsContentModel
    {
        public ClanSettingsContentModel(ClanSettingsMsg msg, List<ClanChestMsg> chests, IDictionary<string, RewardContentModel> rewards)
        {
            MaxMembers = msg.maxMembers;
            ClanDescriptionLength = new MinMaxModel(msg.clanDescriptionLength);
            RequiredTrophiesThreshold = msg.requiredTrophiesThreshold;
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
    }
}
