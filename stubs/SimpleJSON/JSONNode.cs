// Stand-in for SimpleJSON's JSONNode: a read-only JSON tree parsed by System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		// An object node has children; a value node has its text; a node with neither is empty (missing).
		Dictionary<string, JSONNode> m_Children;
		string m_Value;

		public static JSONNode Parse(string aJSON)
		{
			using (JsonDocument doc = JsonDocument.Parse(aJSON))
			{
				return FromElement(doc.RootElement);
			}
		}

		static JSONNode FromElement(JsonElement e)
		{
			if (e.ValueKind == JsonValueKind.Array)
			{
				JSONArray arr = new JSONArray();
				foreach (JsonElement item in e.EnumerateArray())
					arr.m_List.Add(FromElement(item));
				return arr;
			}
			JSONNode node = new JSONNode();
			if (e.ValueKind == JsonValueKind.Object)
			{
				node.m_Children = new Dictionary<string, JSONNode>();
				foreach (JsonProperty p in e.EnumerateObject())
					node.m_Children[p.Name] = FromElement(p.Value);
			}
			else if (e.ValueKind == JsonValueKind.String)
				node.m_Value = e.GetString();
			else
				node.m_Value = e.GetRawText(); // numbers, true, false, null as their text, like SimpleJSON
			return node;
		}

		/// <summary>
		/// A missing key gives a new empty node, so comparing it with null is false; SimpleJSON
		/// instead returns a lazy placeholder node that compares equal to null.
		/// </summary>
		public virtual JSONNode this[string aKey]
		{
			get
			{
				JSONNode child;
				if (m_Children != null && m_Children.TryGetValue(aKey, out child))
					return child;
				return new JSONNode();
			}
		}

		public virtual JSONNode this[int aIndex]
		{
			get { return new JSONNode(); }
		}

		public virtual int Count
		{
			get { return m_Children == null ? 0 : m_Children.Count; }
		}

		public virtual string Value
		{
			get { return m_Value == null && m_Children != null ? "" : m_Value; }
		}

		bool IsEmpty
		{
			get { return m_Value == null && m_Children == null && !(this is JSONArray); }
		}

		public int AsInt
		{
			get
			{
				int v;
				if (int.TryParse(Value, out v))
					return v;
				return 0;
			}
		}

		public JSONArray AsArray
		{
			get
			{
				if (IsEmpty)
					return new JSONArray();
				return this as JSONArray;
			}
		}

		public static implicit operator string(JSONNode d)
		{
			return d == null ? null : d.Value;
		}

		public override string ToString()
		{
			return Value;
		}
	}
}
