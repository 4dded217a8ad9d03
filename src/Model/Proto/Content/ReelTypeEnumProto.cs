namespace Assets.Code.Model.Proto.Content
{
	/// <summary>
	/// A missing reel field reads as BUTTON, the zero member.
	/// </summary>
	public enum ReelTypeEnumProto
	{
		BUTTON = 0,
		MOBILE = 1,
	}
}
