using System.Collections.Generic;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Player;

namespace Assets.Code.Model.Ranking
{
    /// <summary>
    /// A place in a fish ranking: who caught the fish and how heavy it was; in a fish's full ranking
    /// also the place (0: not caught) and the rod and perks it was caught with.
    /// </summary>
    public class FishRankingEntryModel
    {
        public FishRankingEntryModel(string playerName, FishRecordModel fish)
            : this(playerName, fish, 0, null, new List<BasePerkModel>())
        {
        }

        public FishRankingEntryModel(string playerName, FishRecordModel fish, int place, RodModel rod, List<BasePerkModel> perks)
        {
            PlayerName = playerName;
            Fish = fish;
            Place = place;
            Rod = rod;
            Perks = perks;
        }

        public string PlayerName { get; }

        public FishRecordModel Fish { get; }

        public int Place { get; }

        /// <summary>
        /// Null when the ranking does not tell the gear.
        /// </summary>
        public RodModel Rod { get; }

        public List<BasePerkModel> Perks { get; }
    }
}
