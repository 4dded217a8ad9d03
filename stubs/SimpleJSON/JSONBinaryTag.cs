// Stand-in for the SimpleJSON library (only what the project's JSONArray uses).
namespace SimpleJSON
{
	/// <summary>
	/// The first byte a node writes in the binary form, telling its kind.
	/// </summary>
	public enum JSONBinaryTag
	{
		Array = 1
	}
}
