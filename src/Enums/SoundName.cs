namespace Assets.Code.Enums
{
	/// <summary>
	/// The game's sound effects; each names its clip in the resources.
	/// </summary>
	public enum SoundName
	{
		LEVEL_UP_COUNTER = 0,
		LURE_USE = 1,
		PRICE_FANFARE_1 = 2,
		PVP_LOOSE = 3,
		PVP_MATCH_START = 4,
		PVP_WIN_DONG = 5,
		PVP_WIN_SPLASH = 6,
		SWOOSH_1 = 7,
		/// <summary>
		/// The reel turning during the fishing minigame, played in a loop.
		/// </summary>
		REEL_MINIGAME = 8,
	}
}
