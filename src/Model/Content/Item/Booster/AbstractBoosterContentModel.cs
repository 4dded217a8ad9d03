namespace Assets.Code.Model.Content.Item.Booster
{
    /// <summary>
    /// What boosters and timed boosters share: the pack settings they open with.
    /// </summary>
    public interface AbstractBoosterContentModel
    {
        string TranslationId { get; }

        AssetBundleEntryModel LargeIcon { get; }

        BoosterParamsContentModel GetParamsForFishery(string fisheryId);

        BoosterParamsContentModel GetParamsForLeague(string leagueId);
    }
}
