using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// PersonalWarScore の Model クラスです。
    /// </summary>
    public class PersonalWarScore : IJsonLoadable<PersonalWarScore>
    {

        public PersonalWarScore()
        {
        }

		public PersonalWarScore( int score, int scoreRank, string scoreEvaluation, bool isBest )
        {
            Score = score;
            ScoreRank = scoreRank;
            ScoreEvaluation = scoreEvaluation;
            IsBest = isBest;
        }

		public int Score { get; set; }
        public int ScoreRank { get; set; }
        public string ScoreEvaluation { get; set; }
        public bool IsBest { get; set; }

		/// <summary>
		/// Writes one JSON object with keys in this fixed order: score, score_rank,
		/// score_evaluation, is_best.
		/// </summary>
		public override string ToString()
		{
			// ScoreEvaluation goes straight to ToJson with no null branch of its own, unlike the
			// nullable fields in other models.
			var jsonElements = new []{"\"score\":" + Score.ToJson(), "\"score_rank\":" + ScoreRank.ToJson(), "\"score_evaluation\":" + ScoreEvaluation.ToJson(), "\"is_best\":" + IsBest.ToJson()};
			return "{" + string.Join(",", jsonElements) + "}";
		}

		/// <summary>
		/// Ignores the current instance and returns a new object built from the given data.
		/// </summary>
		public PersonalWarScore LoadJson(JsonData json)
        {
			return PersonalWarScore.Parse(json);
		}

		/// <summary>
		/// JSON 文字列から PersonalWarScore のオブジェクトを生成します。
		/// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
		/// </summary>
		/// <param name="json">JSON 文字列</param>
		/// <returns>PersonalWarScore のオブジェクト</returns>
		public static new PersonalWarScore Parse(string json)
        {
			return PersonalWarScore.Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}

		/// <summary>
		/// JsonData から PersonalWarScore のオブジェクトを生成します。
		/// </summary>
		/// <param name="jsonData">JsonData</param>
		/// /// <returns>PersonalWarScore のオブジェクト</returns>
		public static PersonalWarScore Parse(JsonData jsonData)
        {
			// Maps the JsonData to a new score, passing null as the extra argument.
			return jsonData.Create<PersonalWarScore>(null);
		}

        /// <summary>
        /// JSON 文字列から List の PersonalWarScore のオブジェクトを生成します。
        /// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
        /// </summary>
        /// <param name="json">JSON 文字列</param>
        /// <returns>List の PersonalWarScore のオブジェクト</returns>
        public static new List<PersonalWarScore> ParseList(string json)
        {
            // The text must hold a JSON array at the top level, since the result is built as a
            // list.
            var jd = LitJson.Solleren.JsonMapper.ToObject(json);
            return jd.Create<List<PersonalWarScore>>(null);
        }
    }
}
