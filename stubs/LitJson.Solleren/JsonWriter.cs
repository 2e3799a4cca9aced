// Stands in for LitJson.Solleren.JsonWriter of the maker's LitJson fork.
// It replaces the fork and hands the writing on to LitJson.JsonWriter of the LitJson 0.19.0 package.
using System.Text;
using PackageJsonWriter = LitJson.JsonWriter;

namespace LitJson.Solleren
{
	public class JsonWriter
	{
		readonly PackageJsonWriter writer;

		/// <summary>Writes the JSON text into the given builder.</summary>
		public JsonWriter(StringBuilder sb) { writer = new PackageJsonWriter(sb); }

		public void WriteArrayStart() { writer.WriteArrayStart(); }
		public void WriteArrayEnd() { writer.WriteArrayEnd(); }
		public void Write(string str) { writer.Write(str); }
	}
}
