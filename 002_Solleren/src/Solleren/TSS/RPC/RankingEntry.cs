using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// RankingEntry の Model クラスです。
    /// </summary>
    public class RankingEntry : IJsonLoadable<RankingEntry>
    {

        public RankingEntry()
        {
        }

		public RankingEntry( int rank, int point )
        {
            Rank = rank;
            Point = point;
        }

		public int Rank { get; set; }
        public int Point { get; set; }

		/// <summary>
		/// Writes a two-key object with rank first, then point.
		/// </summary>
		public override string ToString()
		{
			var jsonElements = new []{"\"rank\":" + Rank.ToJson(), "\"point\":" + Point.ToJson()};
			return "{" + string.Join(",", jsonElements) + "}";
		}

		/// <summary>
		/// Ignores the current instance and returns a new object built from the given data.
		/// </summary>
		public RankingEntry LoadJson(JsonData json)
        {
			return RankingEntry.Parse(json);
		}

		/// <summary>
		/// JSON 文字列から RankingEntry のオブジェクトを生成します。
		/// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
		/// </summary>
		/// <param name="json">JSON 文字列</param>
		/// <returns>RankingEntry のオブジェクト</returns>
		public static new RankingEntry Parse(string json)
        {
			return RankingEntry.Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}

		/// <summary>
		/// JsonData から RankingEntry のオブジェクトを生成します。
		/// </summary>
		/// <param name="jsonData">JsonData</param>
		/// /// <returns>RankingEntry のオブジェクト</returns>
		public static RankingEntry Parse(JsonData jsonData)
        {
			// Maps the JsonData to a new entry, passing null as the extra argument.
			return jsonData.Create<RankingEntry>(null);
		}

        /// <summary>
        /// JSON 文字列から List の RankingEntry のオブジェクトを生成します。
        /// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
        /// </summary>
        /// <param name="json">JSON 文字列</param>
        /// <returns>List の RankingEntry のオブジェクト</returns>
        public static new List<RankingEntry> ParseList(string json)
        {
            // The text must hold a JSON array at the top level, and the list keeps the array's
            // order.
            var jd = LitJson.Solleren.JsonMapper.ToObject(json);
            return jd.Create<List<RankingEntry>>(null);
        }
    }
}
