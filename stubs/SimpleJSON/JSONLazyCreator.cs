// Stand-in for the SimpleJSON library (only what the project's JSONArray uses).
using System.IO;

namespace SimpleJSON
{
	/// <summary>
	/// Stands for a child that does not exist. It holds nothing and prints as an empty string;
	/// writing into it creates an array holding the value and adds that array to the parent.
	/// </summary>
	public class JSONLazyCreator : JSONNode
	{
		private JSONNode m_Parent;
		private JSONArray m_Node;

		public JSONLazyCreator(JSONNode aParent) {
			m_Parent = aParent;
		}

		private JSONArray Create() {
			if (m_Node == null) {
				m_Node = new JSONArray();
				m_Parent.Add(null, m_Node);
			}
			return m_Node;
		}

		public override JSONNode this[int aIndex] {
			get { return new JSONLazyCreator(this); }
			set { Create()[aIndex] = value; }
		}

		public override JSONNode this[string aKey] {
			get { return new JSONLazyCreator(this); }
			set { Create()[aKey] = value; }
		}

		public override void Add(string aKey, JSONNode aItem) {
			Create().Add(aKey, aItem);
		}

		public override string ToString() {
			return "";
		}

		public override void Serialize(BinaryWriter aWriter) {
		}
	}
}
