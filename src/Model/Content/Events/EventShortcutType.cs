namespace Assets.Code.Model.Content.Events
{
	public enum EventShortcutType
	{
		/// <summary>
		/// None is first, so it is the default value, 0.
		/// </summary>
		None,
		Mainscreen,
		CardAlbum,
		Championships,
		GearWindow,
		ClanWindow,
		Shop,
		Duel,
		Challenge,
	}
}
