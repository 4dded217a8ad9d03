namespace Assets.Code.Enums
{
	/// <summary>
	/// Graphics quality; the value is the engine's quality index, NONE means no level was chosen yet.
	/// </summary>
	public enum QualityLevel
	{
		FASTEST = 0,
		SIMPLE = 1,
		BEAUTIFUL = 2,
		FANTASTIC = 3,
		NONE = -1,
	}
}
