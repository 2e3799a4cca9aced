using System;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.Models.Tasks
{
	/// <summary>
	/// Writes a list of generated RPC records as a JSON array of their ToString texts and reads it
	/// back through the record's ParseList (as BoxLotMasterSerializer does for box lots).
	/// </summary>
	public class JsonListSerializer<T> : IToStringSerializer<List<T>>
	{
		private readonly Func<string, List<T>> _parseList;

		public JsonListSerializer(Func<string, List<T>> parseList)
		{
			_parseList = parseList;
		}

		public string ToString(List<T> value)
		{
			return "[" + string.Join(",", value.Select(x => x.ToString()).ToArray()) + "]";
		}

		public List<T> Parse(string serialized)
		{
			return _parseList(serialized);
		}
	}

	/// <summary>
	/// Writes one generated RPC record as its ToString JSON and reads it back through its Parse.
	/// </summary>
	public class JsonRecordSerializer<T> : IToStringSerializer<T>
	{
		private readonly Func<string, T> _parse;

		public JsonRecordSerializer(Func<string, T> parse)
		{
			_parse = parse;
		}

		public string ToString(T value)
		{
			return value.ToString();
		}

		public T Parse(string serialized)
		{
			return _parse(serialized);
		}
	}
}
