using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// SkillStock の Model クラスです。
    /// </summary>
    public class SkillStock : IJsonLoadable<SkillStock>
    {

        public SkillStock()
        {
        }

		public SkillStock( int stockId, Skill skill )
        {
            StockId = stockId;
            Skill = skill;
        }

		public int StockId { get; set; }
        public Skill Skill { get; set; }

		/// <summary>
		/// Writes stock_id, then the nested skill serialized through its own ToJson.
		/// </summary>
		public override string ToString()
		{
			var jsonElements = new []{"\"stock_id\":" + StockId.ToJson(), "\"skill\":" + Skill.ToJson()};
			return "{" + string.Join(",", jsonElements) + "}";
		}

		/// <summary>
		/// Ignores the current instance and returns a new object built from the given data.
		/// </summary>
		public SkillStock LoadJson(JsonData json)
        {
			return SkillStock.Parse(json);
		}

		/// <summary>
		/// JSON 文字列から SkillStock のオブジェクトを生成します。
		/// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
		/// </summary>
		/// <param name="json">JSON 文字列</param>
		/// <returns>SkillStock のオブジェクト</returns>
		public static new SkillStock Parse(string json)
        {
			return SkillStock.Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}

		/// <summary>
		/// JsonData から SkillStock のオブジェクトを生成します。
		/// </summary>
		/// <param name="jsonData">JsonData</param>
		/// /// <returns>SkillStock のオブジェクト</returns>
		public static SkillStock Parse(JsonData jsonData)
        {
			// Maps the JsonData to a new stock entry, passing null as the extra argument.
			return jsonData.Create<SkillStock>(null);
		}

        /// <summary>
        /// JSON 文字列から List の SkillStock のオブジェクトを生成します。
        /// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
        /// </summary>
        /// <param name="json">JSON 文字列</param>
        /// <returns>List の SkillStock のオブジェクト</returns>
        public static new List<SkillStock> ParseList(string json)
        {
            // The text must hold a JSON array at the top level, since the result is built as a
            // list.
            var jd = LitJson.Solleren.JsonMapper.ToObject(json);
            return jd.Create<List<SkillStock>>(null);
        }
    }
}
