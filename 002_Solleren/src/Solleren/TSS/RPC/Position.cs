using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// Position の Model クラスです。
    /// </summary>
    public class Position : IJsonLoadable<Position>
    {

        public Position()
        {
        }

		public Position( int x, int y )
        {
            X = x;
            Y = y;
        }

		public int X { get; set; }
        public int Y { get; set; }

		/// <summary>
		/// Writes the position as a two-key object, for example {"x":&lt;X&gt;,"y":&lt;Y&gt;}, with
		/// x always first.
		/// </summary>
		public override string ToString()
		{
			var jsonElements = new []{"\"x\":" + X.ToJson(), "\"y\":" + Y.ToJson()};
			return "{" + string.Join(",", jsonElements) + "}";
		}

		/// <summary>
		/// Ignores the current instance and returns a new object built from the given data.
		/// </summary>
		public Position LoadJson(JsonData json)
        {
			return Position.Parse(json);
		}

		/// <summary>
		/// JSON 文字列から Position のオブジェクトを生成します。
		/// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
		/// </summary>
		/// <param name="json">JSON 文字列</param>
		/// <returns>Position のオブジェクト</returns>
		public static new Position Parse(string json)
        {
			return Position.Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}

		/// <summary>
		/// JsonData から Position のオブジェクトを生成します。
		/// </summary>
		/// <param name="jsonData">JsonData</param>
		/// /// <returns>Position のオブジェクト</returns>
		public static Position Parse(JsonData jsonData)
        {
			// Maps the JsonData to a new position, passing null as the extra argument.
			return jsonData.Create<Position>(null);
		}

        /// <summary>
        /// JSON 文字列から List の Position のオブジェクトを生成します。
        /// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
        /// </summary>
        /// <param name="json">JSON 文字列</param>
        /// <returns>List の Position のオブジェクト</returns>
        public static new List<Position> ParseList(string json)
        {
            // The text must hold a JSON array at the top level, since the result is built as a
            // list.
            var jd = LitJson.Solleren.JsonMapper.ToObject(json);
            return jd.Create<List<Position>>(null);
        }
    }
}
