using Assets.Code.Model.Content.Fish;

namespace Assets.Code.Model.Ranking
{
    /// <summary>
    /// A caught fish and its weight.
    /// </summary>
    public class FishRecordModel
    {
        public FishRecordModel(FishContentModel fish, float weight)
        {
            Fish = fish;
            Weight = weight;
        }

        public FishContentModel Fish { get; }

        public float Weight { get; }
    }
}
