/*
 * Holds an ordered list of JSON nodes and implements the node API for arrays, turning out-of-range
 * writes and string-keyed writes into appends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace SimpleJSON
{
	public class JSONArray : JSONNode, IEnumerable
	{
		private List<JSONNode> m_List = new List<JSONNode>();

		public override JSONNode this[int aIndex] { 
			get { 
				if (aIndex<0 || aIndex >= m_List.Count) {
					// Out-of-range reads return a lazy creator tied to this array instead of
					// throwing.
					return new JSONLazyCreator(this);
				}
				return m_List[aIndex]; 
			} 
			set { 
				// Any invalid index appends at the end: with 2 items, setting index 5 stores the
				// value at index 2.
				if (aIndex<0 || aIndex >= m_List.Count) {
					m_List.Add(value);
				}
				else {
					m_List[aIndex] = value;
				}
			} 
		}

		public override JSONNode this[string aKey] { 
			get{ return new JSONLazyCreator(this);} 
			set{ m_List.Add(value); } 
		}

		public override int Count { 
			get { return m_List.Count; } 
		}

		public override void Add(string aKey, JSONNode aItem){	
			m_List.Add(aItem);	
		}

		public override JSONNode Remove(int aIndex) {
			if (aIndex < 0 || aIndex >= m_List.Count)
				return null;
			JSONNode tmp = m_List[aIndex];
			m_List.RemoveAt(aIndex);
			return tmp;
		}

		public override JSONNode Remove (JSONNode aNode){
			m_List.Remove (aNode);
			return aNode;
		}

		public override IEnumerable<JSONNode> Childs {
			get {
				foreach(JSONNode N in m_List)
					yield return N;
			}
		}

		public IEnumerator GetEnumerator() { 
			foreach (JSONNode N in m_List) 
				yield return N; 
		}

		public override string ToString()
		{
			string result = "[ ";
			foreach (JSONNode N in m_List)
			{
				// The opening "[ " has length 2, so a separator goes before every item but the
				// first: items 1 and 2 give "[ 1, 2 ]".
				if (result.Length > 2)
					result += ", ";
				result += N.ToString();
			}
			result += " ]";
			return result;
		}
		
		public override string ToString(string aPrefix)
		{
			string result = "[ ";
			foreach (JSONNode N in m_List)
			{
				// The threshold is 3 because the first item adds a newline and indent past the
				// opening bracket.
				if (result.Length > 3)
					result += ", ";
				result += "\n" + aPrefix + "   ";
				result += N.ToString(aPrefix+"   ");
			}
			result += "\n" + aPrefix + "]";
			return result;
		}

		public override void Serialize (System.IO.BinaryWriter aWriter)
		{
			aWriter.Write((byte)JSONBinaryTag.Array);
			// The count is written as a four-byte int, followed by each child's own serialization
			// in list order.
			aWriter.Write(m_List.Count);
			for (int i = 0; i < m_List.Count; i++)
			{
				m_List[i].Serialize(aWriter);
			}
		}
	}
}
