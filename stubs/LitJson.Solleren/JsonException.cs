// Stands in for LitJson.Solleren.JsonException of the maker's LitJson fork.
// It replaces the fork's exception: JsonMapper throws it when the LitJson 0.19.0 package, to which the
// parsing is handed on, cannot parse the text.
using System;

namespace LitJson.Solleren
{
	public class JsonException : ApplicationException
	{
		public JsonException() { }
		public JsonException(string message) : base(message) { }
		public JsonException(string message, Exception innerException) : base(message, innerException) { }
	}
}
