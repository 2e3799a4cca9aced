// Stands in for LitJson.Solleren.JsonData, the JSON node of the maker's LitJson fork.
// It replaces the fork and hands the JSON work on to the LitJson 0.19.0 package: each node wraps a
// LitJson.JsonData, which does the storing, parsing and writing. A JSON null is a null reference,
// as in LitJson.
using System;
using PackageJsonData = LitJson.JsonData;

namespace LitJson.Solleren
{
	public class JsonData
	{
		internal readonly PackageJsonData Inner;

		internal JsonData(PackageJsonData inner) { Inner = inner; }

		/// <summary>Null for a JSON null, so callers can test a node with == null.</summary>
		internal static JsonData Wrap(PackageJsonData inner) { return inner == null ? null : new JsonData(inner); }

		internal static PackageJsonData Unwrap(JsonData data) { return data == null ? null : data.Inner; }

		/// <summary>A node of no type yet: Add makes it an array, the key indexer an object.</summary>
		public JsonData() : this(new PackageJsonData()) { }
		public JsonData(bool value) : this(new PackageJsonData(value)) { }
		public JsonData(int value) : this(new PackageJsonData(value)) { }
		public JsonData(string value) : this(new PackageJsonData(value)) { }

		public int Count { get { return Inner.Count; } }
		public bool IsArray { get { return Inner.IsArray; } }
		public bool IsObject { get { return Inner.IsObject; } }
		public bool IsDouble { get { return Inner.IsDouble; } }

		public JsonData this[string key]
		{
			get { return Wrap(Inner[key]); }
			set { Inner[key] = Unwrap(value); }
		}

		public JsonData this[int index]
		{
			get { return Wrap(Inner[index]); }
		}

		public bool ContainsKey(string key) { return Inner.ContainsKey(key); }

		/// <summary>
		/// True when this is an object holding the key; value is then the node, null for a JSON
		/// null. Anything else (a missing key, an array, a number) gives false and null.
		/// </summary>
		public bool TryGetValue(string key, out JsonData value)
		{
			if (Inner.IsObject && Inner.ContainsKey(key))
			{
				value = Wrap(Inner[key]);
				return true;
			}
			value = null;
			return false;
		}

		/// <summary>The node under the key, or null when the key is missing (or holds a JSON null).</summary>
		public JsonData GetValueOrDefault(string key)
		{
			JsonData value;
			return TryGetValue(key, out value) ? value : null;
		}

		/// <summary>Appends to the array (a node of no type becomes one); a JsonData is added as itself.</summary>
		public int Add(object value)
		{
			var data = value as JsonData;
			return Inner.Add(data != null ? data.Inner : value);
		}

		public void Clear() { Inner.Clear(); }

		public string ToJson() { return Inner.ToJson(); }

		public override string ToString() { return Inner.ToString(); }

		public static implicit operator JsonData(bool value) { return new JsonData(value); }
		public static implicit operator JsonData(double value) { return new JsonData(new PackageJsonData(value)); }
		public static implicit operator JsonData(int value) { return new JsonData(value); }
		public static implicit operator JsonData(string value) { return new JsonData(value); }

		// A cast of a null node (missing key or JSON null) to a value type throws; to a nullable
		// type or string it gives null. The package checks the JSON type of the rest.
		public static explicit operator bool(JsonData data) { return (bool)NotNull(data).Inner; }
		public static explicit operator double(JsonData data) { return (double)NotNull(data).Inner; }
		public static explicit operator int(JsonData data) { return (int)NotNull(data).Inner; }
		public static explicit operator string(JsonData data) { return data == null ? null : (string)data.Inner; }
		public static explicit operator bool?(JsonData data) { return data == null ? (bool?)null : (bool)data.Inner; }
		public static explicit operator double?(JsonData data) { return data == null ? (double?)null : (double)data.Inner; }
		public static explicit operator int?(JsonData data) { return data == null ? (int?)null : (int)data.Inner; }

		static JsonData NotNull(JsonData data)
		{
			if (data == null) throw new InvalidCastException("A null JsonData has no value of a non-nullable type");
			return data;
		}
	}
}
