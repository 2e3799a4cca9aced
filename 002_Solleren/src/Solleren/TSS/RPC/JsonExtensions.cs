/*
 * Converts ints, doubles, strings, bools, enums and sequences of them either to JSON text or to
 * LitJson JsonData values, and adds Rarity helpers that write the enum as its number. Text output
 * is built by hand: sequences go through one decorator-based method, which nested-array overloads
 * call again for each inner array. The generic Create uses reflection to find this class's public
 * static Create(JsonData, T) method for the requested T and caches the delegate per type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public static partial class JsonExtensions
	{
		public static JsonData ToJsonData(this int item) { return item; }
		public static string ToJson(this int item) { return item.ToString(); }
		public static string ToJson(this int? item) { return (item == null) ? "null" : item.Value.ToJson(); }
		public static JsonData ToJsonData(this double item) { return item; }
		/// <summary>
		/// NaN and Infinity have no JSON literal, so they become null; "R" with the invariant
		/// culture keeps full precision and a '.' decimal point in any locale, e.g. 0.1 gives
		/// "0.1".
		/// </summary>
		public static string ToJson(this double item) { return (double.IsNaN(item) || double.IsInfinity(item)) ? "null" : item.ToString("R", CultureInfo.InvariantCulture); }
		public static string ToJson(this double? item) { return (item == null) ? "null" : item.Value.ToJson(); }
		public static JsonData ToJsonData(this string item) { return item; }
		public static string ToJson(this string item) { return item == null ? "null" : "\"" + EscapeJsonString(item) + "\""; }
		private static string EscapeJsonString(string s)
		{
			var sb = new StringBuilder(s.Length + 2);
			foreach (var c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					default:
						if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4")); else sb.Append(c);
						break;
				}
			}
			return sb.ToString();
		}
		public static JsonData ToJsonData(this bool item) { return item; }
		/// <summary>
		/// bool.ToString gives "True" or "False", so lowering it yields the JSON literals.
		/// </summary>
		public static string ToJson(this bool item) { return item.ToString().ToLower(); }
		public static string ToJson(this bool? item) { return (item == null) ? "null" : item.Value.ToJson(); }
		public static JsonData ToJsonData<T>(this IEnumerable<T> list, Func<T, JsonData> decorator = null)
		{
			var jsonData = new JsonData();
			var count = list.Count();
			if (count > 0) foreach (var item in list) if (decorator != null) jsonData.Add(decorator(item));	else jsonData.Add(item);
			else { jsonData.Add(0); jsonData.Clear(); }
			return jsonData;
		}
		public static string ToJson<T>(this IEnumerable<T> list)
		{
			// Strings are quoted and escaped, "True" and "False" are lowered, and anything else is
			// written with ToString, so {1, 2} gives "[1,2]".
			return list.ToJson(x =>
			{
				if (x is string) return ((string)(object)x).ToJson();
				var y = x.ToString();
				if (y == "True") return "true";
				if (y == "False") return "false";
				return y;
			});
		}
		/// <summary>
		/// Each inner array is passed back through ToJson, so {{1,2},{3}} gives "[[1,2],[3]]".
		/// </summary>
		public static string ToJson<T>(this IEnumerable<T[]> list)
		{
			return list.ToJson(x => x.ToJson());
		}
		public static string ToJson<T>(this IEnumerable<T[][]> list)
		{
			return list.ToJson(x => x.ToJson());
		}
		public static string ToJson<T>(this IEnumerable<T> list, Func<T, string> decorator)
		{
			// A null list gives "null", and a null element is written as null without calling the
			// decorator.
			return list != null ? "[" + string.Join(",", list.Select(x => x != null ? decorator(x) : "null").ToArray()) + "]" : "null";
		}
		/// <summary>
		/// An enum value passed as System.Enum is written as its number, as the typed enum overloads do.
		/// </summary>
		public static string ToJson(this Enum item) { return item == null ? "null" : Convert.ToInt32(item).ToJson(); }
		/// <summary>
		/// Generic form of the typed Create overloads (jsonData.Create&lt;Position&gt;(null)): hands on to
		/// this class's Create(JsonData, T) for T. As there, the dummy only names the type.
		/// </summary>
		public static T Create<T>(this JsonData jsonData, T dummy = default(T))
		{
			// Throws when no matching overload exists; dummy is passed on only to pick the
			// overload.
			if (CreateOverload<T>.Create == null)
				throw new NotSupportedException("JsonExtensions has no Create overload for " + typeof(T));
			return CreateOverload<T>.Create(jsonData, dummy);
		}
		static class CreateOverload<T>
		{
			/// <summary>
			/// A static readonly field runs Find once for each closed T, on first use, so the
			/// reflection search is not repeated.
			/// </summary>
			public static readonly Func<JsonData, T, T> Create = Find();
			static Func<JsonData, T, T> Find()
			{
				foreach (var method in typeof(JsonExtensions).GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
				{
					if (method.Name != "Create" || method.IsGenericMethodDefinition) continue;
					var parameters = method.GetParameters();
					// Parameter and return types must equal T exactly, so a base type or nullable
					// form does not match; the first match wins.
					if (parameters.Length == 2 && parameters[0].ParameterType == typeof(JsonData) && parameters[1].ParameterType == typeof(T) && method.ReturnType == typeof(T))
						return (Func<JsonData, T, T>)Delegate.CreateDelegate(typeof(Func<JsonData, T, T>), method);
				}
				return null;
			}
		}
		/// <summary>
		/// Each listed Rarity and any other value return an empty string.
		/// </summary>
		public static string GetDescription(this Rarity item) {
			switch (item) {
				case Rarity.Common:		return string.Empty;
				case Rarity.Uncommon:	return string.Empty;
				case Rarity.Rare:		return string.Empty;
				case Rarity.SuperRare:	return string.Empty;
				case Rarity.UltraRare:	return string.Empty;
				case Rarity.GeruRare:	return string.Empty;
			}
			return string.Empty;
		}
		public static JsonData ToJsonData(this Rarity item) { return (int)item; }
		/// <summary>
		/// A null Rarity? gives a null reference, not a JsonData holding null.
		/// </summary>
		public static JsonData ToJsonData(this Rarity? item) { var n = (int?)item; return n != null ? (JsonData)n.Value : null; }
		public static string ToJson(this Rarity item) { return ((int)item).ToJson(); }
		public static string ToJson(this Rarity? item) { return (item == null) ? "null" : item.Value.ToJson(); }
		/// <summary>
		/// Each Rarity is stored as its int value.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<Rarity> list) { return list.ToJsonData(x => (int)x); }
	}
}
