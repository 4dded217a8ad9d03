using System.Collections.Generic;
using System.Linq;

namespace Assets.Code.Model.Ranking
{
    /// <summary>
    /// The ranking of one fish: the catches by weight, the best first, and the player's own.
    /// </summary>
    public class SingleFishRankingModel
    {
        public SingleFishRankingModel(List<FishRankingEntryModel> ranking, FishRankingEntryModel me)
        {
            Ranking = ranking;
            Me = me;
        }

        public List<FishRankingEntryModel> Ranking { get; }

        public FishRankingEntryModel Me { get; }

        /// <summary>
        /// Null while nobody has caught the fish.
        /// </summary>
        public FishRankingEntryModel Best
        {
            get { return Ranking.FirstOrDefault(); }
        }
    }
}
