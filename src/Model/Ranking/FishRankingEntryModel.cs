namespace Assets.Code.Model.Ranking
{
    /// <summary>
    /// A place in a fish ranking: who caught the fish and how heavy it was.
    /// </summary>
    public class FishRankingEntryModel
    {
        public FishRankingEntryModel(string playerName, FishRecordModel fish)
        {
            PlayerName = playerName;
            Fish = fish;
        }

        public string PlayerName { get; }

        public FishRecordModel Fish { get; }
    }
}
