using System.Collections.Generic;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Duels;
using Assets.Code.Model.Player;

namespace Assets.Code.Model
{
    /// <summary>
    /// A league as the rank info window lists it: the league, the fishery that opens it (locked
    /// until the player has unlocked that fishery) and whether the player is in it.
    /// </summary>
    public class RankInfoEntryModel
    {
        public RankInfoEntryModel(LeagueContentModel league, FisheryModel minimalFishery, bool isPlayerLeague, FisheryModel currentFishery, List<TimedBoosterContentModel> timeBoosters)
        {
            League = league;
            MinimalFishery = minimalFishery;
            IsPlayerLeague = isPlayerLeague;
        }

        public LeagueContentModel League { get; }

        public FisheryModel MinimalFishery { get; }

        public bool IsPlayerLeague { get; }

        public bool IsLocked
        {
            get { return !MinimalFishery.IsUnlocked; }
        }
    }
}
