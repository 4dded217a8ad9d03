using System.Collections.Generic;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Duels;
using Assets.Code.Model.Player;

namespace Assets.Code.Model
{
    /// <summary>
    /// A league as the rank info window lists it: the league, the fishery that opens it (locked
    /// until the player has unlocked that fishery), whether the player is in it, and the boosters
    /// its duels give.
    /// </summary>
    public class RankInfoEntryModel
    {
        public RankInfoEntryModel(LeagueContentModel league, FisheryModel minimalFishery, bool isPlayerLeague, FisheryModel currentFishery, List<TimedBoosterContentModel> timeBoosters)
        {
            League = league;
            MinimalFishery = minimalFishery;
            IsPlayerLeague = isPlayerLeague;
            CurrentFishery = currentFishery;
            TimeBoosters = timeBoosters;
        }

        public LeagueContentModel League { get; }

        public FisheryModel MinimalFishery { get; }

        public bool IsPlayerLeague { get; }

        public FisheryModel CurrentFishery { get; }

        public List<TimedBoosterContentModel> TimeBoosters { get; }

        public bool IsLocked
        {
            get { return !MinimalFishery.IsUnlocked; }
        }
    }
}
