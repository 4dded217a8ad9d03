namespace Assets.Code.Model.Clans
{
	/// <summary>
	/// Who may join: anyone at once, anyone whose application is accepted, or no one.
	/// </summary>
	public enum TypeOfClan
	{
		Open = 0,
		OnRequest = 1,
		Closed = 2,
	}
}
