namespace Assets.Code.Model.Proto.Enums
{
	/// <summary>
	/// No member is 0, so an unset field of this type holds a value that names no member.
	/// </summary>
	public enum LockTypeEnumProto
	{
		LEVEL = 1,
		FISHERY = 2,
	}
}
