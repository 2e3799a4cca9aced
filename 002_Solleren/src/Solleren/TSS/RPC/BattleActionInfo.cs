/*
 * Records one action in a battle turn: the acting card ID, the action name and the list of
 * BattleEffectInfo targets it touched. BattleTurnInfo holds a list of these. It is read from JSON
 * through Parse and written back by ToString.
 */
using System.Linq;
using LitJson.Solleren;
using System.Collections.Generic;

namespace Solleren.TSS.RPC {
	public class BattleActionInfo : IJsonLoadable<BattleActionInfo>
	{
		public BattleActionInfo(int actionCardId, string actionName, List<BattleEffectInfo> targetInfo)
		{
			ActionCardId = actionCardId;
			ActionName = actionName;
			TargetInfo = targetInfo;
		}

		public BattleActionInfo()
		{
		}

		public override string ToString()
		{
			// TargetInfo is written as a hand-built array of its items' ToJson output. That gives
			// [] for an empty list and null when the list itself is null.
			var strings = new[] {
				"\"action_card_id\":" + ActionCardId.ToJson(),
				"\"action_name\":" + ActionName.ToJson(),
				"\"target_info\":" + (TargetInfo != null ? "[" + string.Join(",", (from i in TargetInfo select i.ToJson()).ToArray()) + "]" : "null")
			};
			return "{" + string.Join(",", strings) + "}";
		}

		/// <summary>
		/// 行動武将カードID
		/// </summary>
		public int ActionCardId
		{
			get;
			set;
		}

		/// <summary>
		/// 行動名
		/// </summary>
		public string ActionName
		{
			get;
			set;
		}

		/// <summary>
		/// 対象リスト
		/// </summary>
		public List<BattleEffectInfo> TargetInfo
		{
			get;
			set;
		}

		public BattleActionInfo LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static BattleActionInfo Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static BattleActionInfo Parse(JsonData jsonData)
		{
			return jsonData.Create((BattleActionInfo) null);
		}

		public static List<BattleActionInfo> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<BattleActionInfo>) null);
		}
	}
}
