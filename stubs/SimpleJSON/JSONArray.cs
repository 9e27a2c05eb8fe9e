// Stand-in for SimpleJSON's JSONArray: the elements of a parsed JSON array.
using System.Collections.Generic;

namespace SimpleJSON
{
	public class JSONArray : JSONNode
	{
		internal List<JSONNode> m_List = new List<JSONNode>();

		public override JSONNode this[int aIndex]
		{
			get
			{
				if (aIndex < 0 || aIndex >= m_List.Count)
					return new JSONNode();
				return m_List[aIndex];
			}
		}

		public override int Count
		{
			get { return m_List.Count; }
		}

		public override string Value
		{
			get { return ""; }
		}
	}
}
