// Stand-in for TinyJSON: JSON.Load and Variant, a thin wrapper over System.Text.Json.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace TinyJSON
{
	public static class JSON
	{
		public static Variant Load(string json) { return new Variant(JsonNode.Parse(json)); }
	}

	public class Variant
	{
		readonly JsonNode _node;
		internal Variant(JsonNode node) { _node = node; }

		public bool ContainsKey(string key) { return _node is JsonObject o && o.ContainsKey(key); }

		// A missing key throws, as TinyJSON's object does.
		public Variant this[string key]
		{
			get
			{
				JsonNode n;
				if (!(_node is JsonObject o) || !o.TryGetPropertyValue(key, out n)) throw new KeyNotFoundException(key);
				return new Variant(n);
			}
		}

		public static explicit operator int(Variant v) { return Convert.ToInt32(v._node.GetValue<double>()); }
	}
}
