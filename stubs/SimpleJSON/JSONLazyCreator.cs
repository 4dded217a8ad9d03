// Stand-in for the SimpleJSON library (only what the project's JSONArray uses).
using System.IO;

namespace SimpleJSON
{
	/// <summary>
	/// Stands for a child that does not exist: what JSONArray gives for an index it does not hold. It holds nothing.
	/// </summary>
	public class JSONLazyCreator : JSONNode
	{
		public JSONLazyCreator(JSONNode aParent) {
		}

		public override void Serialize(BinaryWriter aWriter) {
		}
	}
}
