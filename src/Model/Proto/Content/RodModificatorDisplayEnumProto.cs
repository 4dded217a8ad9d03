namespace Assets.Code.Model.Proto.Content
{
	/// <summary>
	/// NORMAL is 0, the value read when the field is absent.
	/// </summary>
	public enum RodModificatorDisplayEnumProto
	{
		NORMAL = 0,
		PERCENT = 1,
		TIME = 2,
	}
}
