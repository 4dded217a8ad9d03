namespace Assets.Code.View.Windows
{
	/// <summary>
	/// The tab the profile window opens on; the profile tab comes first.
	/// </summary>
	public enum PlayerProfileTab
	{
		PROFILE,
		ACHIEVEMENTS,
		COLLECTIONS
	}
}
