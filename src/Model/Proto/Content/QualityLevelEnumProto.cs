namespace Assets.Code.Model.Proto.Content
{
	/// <summary>
	/// These are wire values, and a missing level field reads as FASTEST, the zero member.
	/// </summary>
	public enum QualityLevelEnumProto
	{
		FASTEST = 0,
		SIMPLE = 1,
		BEAUTIFUL = 2,
		FANTASTIC = 3,
	}
}
