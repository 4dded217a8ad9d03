namespace Assets.Code.Enums.Duels
{
	/// <summary>
	/// Which duel ranking to download: every player's, or the players' of the player's country.
	/// </summary>
	public enum DuelRankDownloadModel
	{
		GLOBAL = 0,
		COUNTRY = 1,
	}
}
