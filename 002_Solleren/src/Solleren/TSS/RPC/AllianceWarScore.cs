/*
 * Carries one alliance's ID and score between JSON and code. The Parse methods build it from JSON
 * text or from an already parsed JsonData tree, and ToString writes it back as a JSON object with
 * the keys alliance_id and alliance_score, in that order.
 */
using System.Linq;
using LitJson.Solleren;
using System.Collections.Generic;

namespace Solleren.TSS.RPC {
	public class AllianceWarScore : IJsonLoadable<AllianceWarScore>
	{
		public AllianceWarScore(int allianceId, int allianceScore)
		{
			AllianceId = allianceId;
			AllianceScore = allianceScore;
		}

		public AllianceWarScore()
		{
		}

		public override string ToString()
		{
			var strings = new[] {
				"\"alliance_id\":" + AllianceId.ToJson(),
				"\"alliance_score\":" + AllianceScore.ToJson()
			};
			return "{" + string.Join(",", strings) + "}";
		}

		/// <summary>
		/// アライアンスID
		/// </summary>
		public int AllianceId
		{
			get;
			set;
		}

		/// <summary>
		/// アライアンス戦力集計
		/// </summary>
		public int AllianceScore
		{
			get;
			set;
		}

		public AllianceWarScore LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static AllianceWarScore Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static AllianceWarScore Parse(JsonData jsonData)
		{
			// The null cast carries no value. It only tells Create which type to build, so the
			// object comes entirely from jsonData through that extension.
			return jsonData.Create((AllianceWarScore) null);
		}

		public static List<AllianceWarScore> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<AllianceWarScore>) null);
		}

	}
}
