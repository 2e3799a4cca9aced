// Stands in for LitJson.Solleren.JsonMapper of the maker's LitJson fork.
// It replaces the fork and hands the parsing on to LitJson.JsonMapper of the LitJson 0.19.0 package;
// the package's parse errors come out as LitJson.Solleren.JsonException.
using System;
using PackageJsonMapper = LitJson.JsonMapper;

namespace LitJson.Solleren
{
	public static class JsonMapper
	{
		/// <summary>Parses JSON text into a tree. Throws JsonException on text that is not JSON.</summary>
		public static JsonData ToObject(string json)
		{
			try
			{
				return JsonData.Wrap(PackageJsonMapper.ToObject(json));
			}
			catch (global::LitJson.JsonException e)
			{
				throw new JsonException(e.Message, e);
			}
		}

		/// <summary>Parses JSON text into a T (e.g. List&lt;int?&gt;) through the package and its importers.</summary>
		public static T ToObject<T>(string json)
		{
			try
			{
				return PackageJsonMapper.ToObject<T>(json);
			}
			catch (global::LitJson.JsonException e)
			{
				throw new JsonException(e.Message, e);
			}
		}

		/// <summary>Like ToObject, but text that is not JSON gives null instead of throwing.</summary>
		public static JsonData TryToParse(string json)
		{
			try
			{
				return ToObject(json);
			}
			catch (JsonException)
			{
				return null;
			}
		}

		/// <summary>Registers the importer with the package's mapper, used by ToObject&lt;T&gt;.</summary>
		public static void RegisterImporter<TJson, TValue>(ImporterFunc<TJson, TValue> importer)
		{
			PackageJsonMapper.RegisterImporter<TJson, TValue>(new global::LitJson.ImporterFunc<TJson, TValue>(importer));
		}
	}
}
