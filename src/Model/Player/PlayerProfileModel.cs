using Assets.Code.Model.Content;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Player
{
    /// <summary>
    /// What others see of a player: id, name, country, level and duel league.
    /// </summary>
    public class PlayerProfileModel : BaseUpdatableModel
    {
        private int playerId;
        private string name;
        private string country;
        private int level;
        private string leagueId;

        public PlayerProfileModel(PlayerProfile proto, ContentModel content)
        {
            Update(proto);
        }

        public void Update(PlayerProfile proto)
        {
            Lock();
            UpdateValue(ref playerId, proto.playerId);
            UpdateValue(ref name, proto.name);
            UpdateValue(ref country, proto.country);
            UpdateValue(ref level, proto.level);
            UpdateValue(ref leagueId, proto.leagueId);
            Unlock();
        }

        public int PlayerId
        {
            get { return playerId; }
        }

        /// <summary>
        /// The same as PlayerId.
        /// </summary>
        public int Id
        {
            get { return playerId; }
        }

        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// The two-letter country code.
        /// </summary>
        public string Country
        {
            get { return country; }
        }

        public int Level
        {
            get { return level; }
        }

        /// <summary>
        /// The duel league the player is in; "" for none yet.
        /// </summary>
        public string LeagueId
        {
            get { return leagueId; }
        }
    }
}
