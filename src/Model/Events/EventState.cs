namespace Assets.Code.Model.Events
{
	/// <summary>
	/// The state of an event, as the server's EventStatusEnumProto gives it.
	/// </summary>
	public enum EventState
	{
		Approaching,
		Active,
		Finished
	}
}
