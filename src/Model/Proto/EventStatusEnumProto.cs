namespace Assets.Code.Model.Proto
{
	public enum EventStatusEnumProto
	{
		/// <summary>
		/// An unset status reads as APPROACHING because that member is 0.
		/// </summary>
		APPROACHING = 0,
		ACTIVE = 1,
		FINISHED = 2,
	}
}
