using System.Linq;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Duels;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Ranking;

namespace Assets.Code.Model.Player
{
    /// <summary>
    /// What others see of a player: id, name, country, level, duel league and the biggest fish caught.
    /// </summary>
    public class PlayerProfileModel : BaseUpdatableModel
    {
        private readonly ContentModel content;
        private int playerId;
        private string name;
        private string country;
        private int level;
        private string leagueId;
        private int fishingCount;
        private FishRecordInfo bestFish;
        private bool nameChangePossible;

        public PlayerProfileModel(PlayerProfile proto, ContentModel content)
        {
            this.content = content;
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
            UpdateValue(ref fishingCount, proto.fishingCount);
            UpdateValue(ref nameChangePossible, proto.nameChangePossible);
            if (proto.bestFish != null || bestFish != null)
            {
                bestFish = proto.bestFish;
                BestFish = bestFish == null || string.IsNullOrEmpty(bestFish.fishId) ? null : new FishRecordModel(content.GetFish(bestFish.fishId), bestFish.weight);
                SignalUpdate();
            }
            Unlock();
        }

        /// <summary>
        /// The biggest fish the player has caught; null before the first catch.
        /// </summary>
        public FishRecordModel BestFish { get; private set; }

        /// <summary>
        /// Whether the player may still choose a new name.
        /// </summary>
        public bool NameChangePossible
        {
            get { return nameChangePossible; }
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

        /// <summary>
        /// The duel league the player is in; null for none yet.
        /// </summary>
        public LeagueContentModel League
        {
            get { return string.IsNullOrEmpty(leagueId) ? null : content.GetLeague(leagueId); }
        }

        /// <summary>
        /// Whether the player is still in the first fishings, which the settings count as the tutorial's.
        /// </summary>
        public bool IsInTutorialFishing
        {
            get { return fishingCount < content.Settings.TutorialFishingCount; }
        }

        /// <summary>
        /// The fisheries go in order; the last whose minimal level the player's level reaches is unlocked, the first
        /// at least.
        /// </summary>
        public FisheryContentModel LastUnlockedFishery
        {
            get
            {
                var fisheries = content.Fisheries.OrderBy(f => f.Index).ToList();
                return fisheries.LastOrDefault(f => f.MinimalLevel <= level) ?? fisheries.First();
            }
        }
    }
}
