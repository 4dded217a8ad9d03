namespace Assets.Code.Model.Proto.Enums
{
	public enum LockTypeEnumProto
	{
	}
}
