// Stand-in for the SimpleJSON library (only what the project's JSONArray uses).
using System.Collections.Generic;
using System.IO;

namespace SimpleJSON
{
	/// <summary>
	/// Base of the JSON nodes. A plain node holds no children: reads give null, writes are ignored.
	/// </summary>
	public abstract class JSONNode
	{
		public virtual JSONNode this[int aIndex] { get { return null; } set { } }

		public virtual JSONNode this[string aKey] { get { return null; } set { } }

		public virtual int Count { get { return 0; } }

		public virtual void Add(string aKey, JSONNode aItem) { }

		public virtual JSONNode Remove(int aIndex) { return null; }

		public virtual JSONNode Remove(JSONNode aNode) { return aNode; }

		public virtual IEnumerable<JSONNode> Childs { get { yield break; } }

		/// <summary>
		/// Indented text; aPrefix is the indentation of the line the node starts on.
		/// </summary>
		public virtual string ToString(string aPrefix) { return ToString(); }

		public abstract void Serialize(BinaryWriter aWriter);
	}
}
