/*
 * Wraps the ordered list of BattleActionInfo entries for one battle turn and converts it to and
 * from JSON with the shared Parse and ToString pattern.
 */
using System.Linq;
using LitJson.Solleren;
using System.Collections.Generic;

namespace Solleren.TSS.RPC {
	public class BattleTurnInfo : IJsonLoadable<BattleTurnInfo>
	{
		public BattleTurnInfo(List<BattleActionInfo> actionInfo)
		{
			ActionInfo = actionInfo;
		}

		public BattleTurnInfo()
		{
		}

		public override string ToString()
		{
			// The single key action_info holds a hand-built array of each action's ToJson output.
			// It is [] for an empty list and null when ActionInfo is null.
			var strings = new[] {
				"\"action_info\":" + (ActionInfo != null ? "[" + string.Join(",", (from i in ActionInfo select i.ToJson()).ToArray()) + "]" : "null")
			};
			return "{" + string.Join(",", strings) + "}";
		}

		/// <summary>
		/// 行動情報リスト
		/// </summary>
		public List<BattleActionInfo> ActionInfo
		{
			get;
			set;
		}

		public BattleTurnInfo LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static BattleTurnInfo Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static BattleTurnInfo Parse(JsonData jsonData)
		{
			return jsonData.Create((BattleTurnInfo) null);
		}

		public static List<BattleTurnInfo> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<BattleTurnInfo>) null);
		}
	}
}
