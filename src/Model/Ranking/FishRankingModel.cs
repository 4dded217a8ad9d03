using System.Collections.Generic;

namespace Assets.Code.Model.Ranking
{
    /// <summary>
    /// The biggest fish caught of each kind asked for; kinds nobody has caught have no record.
    /// </summary>
    public class FishRankingModel
    {
        public FishRankingModel(List<FishRankingEntryModel> records)
        {
            Records = records;
        }

        public List<FishRankingEntryModel> Records { get; }
    }
}
