namespace Assets.Code.View.Elements.Events
{
	/// <summary>
	/// The tabs of an event's window.
	/// </summary>
	public enum EventWindowTabType
	{
		Info,
		Ranks
	}
}
