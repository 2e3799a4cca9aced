/*
 * Carries a strife status reply and writes it back out as one JSON object, with keys in the order
 * of the array below. Parsing runs from a string to JsonData and then to Create, and LoadJson only
 * forwards to that path.
 */
using System.Collections.Generic;
using LitJson.Solleren;
using System;
using System.Linq;
namespace Solleren.TSS.RPC
{
	public class GetStrifeInfoResponse : IJsonLoadable<GetStrifeInfoResponse>
	{
		public StrifeUserInfo StrifeUser { get; set; }
		public WarInfo StrifeInfo { get; set; }
		public CurrentWarMatchInfo CurrentWarMatch { get; set; }
		public List<WarMatch> WarMatches { get; set; }
		/// <summary> strife大会ランキング報酬（連合の順位結果に応じてDB更新） </summary>
		public RewardItem TeamRankReward { get; set; }
		/// <summary> 個人ランキング報酬（war開始時点のランキング結果に応じてDB更新） </summary>
		public RewardItem PersonalScoreReward { get; set; }
		public WarResult WarResult { get; set; }
		/// <summary> エラーメッセージ 参戦資格が無いユーザーが画面遷移した場合に、サーバー側から備考として表示すべき文字列 </summary>
		public string ErrorMessage { get; set; }

		/// <summary> Convert to json </summary>
		public override string ToString()
		{
			// StrifeUser and StrifeInfo are serialized without null checks and must be set first.
			// The other six fields fall back to the literal null, so an unset WarMatches gives
			// "war_matches":null while an empty one gives "war_matches":[].
			var retJson = new string[]{
				"\"strife_user\":" + StrifeUser.ToJson(),
				"\"strife_info\":" + StrifeInfo.ToJson(),
				"\"current_war_match\":" + (CurrentWarMatch == null ? "null" : CurrentWarMatch.ToJson()),
				"\"war_matches\":" + ((WarMatches == null) ?  "null" : "[" + string.Join(",", WarMatches.Select(i => i.ToJson()).ToArray()) + "]"),
				"\"team_rank_reward\":" + (TeamRankReward == null ? "null" : TeamRankReward.ToJson()),
				"\"personal_score_reward\":" + (PersonalScoreReward == null ? "null" : PersonalScoreReward.ToJson()),
				"\"war_result\":" + (WarResult == null ? "null" : WarResult.ToJson()),
				"\"error_message\":" + (ErrorMessage == null ? "null" : ErrorMessage.ToJson())
			};
			return "{" + string.Join(",",retJson) + "}";
		}

		/// <summary> Load from JsonData </summary>
		public GetStrifeInfoResponse LoadJson(JsonData json)
		{
			// Returns the new object Parse builds and leaves this instance unchanged, so callers
			// must keep the return value.
			return Parse(json);
		}

		/// <summary> Load from Json string </summary>
		public static GetStrifeInfoResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		/// <summary> Load from JsonData </summary>
		public static GetStrifeInfoResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<GetStrifeInfoResponse>(null);
		}
	}
}
