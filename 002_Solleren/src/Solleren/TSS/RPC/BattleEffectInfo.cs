/*
 * Holds what one action did to one receiving card and converts it to and from JSON. It is the
 * innermost level of the BattleTurnInfo, BattleActionInfo, BattleEffectInfo nesting.
 */
using System.Linq;
using LitJson.Solleren;
using System.Collections.Generic;

namespace Solleren.TSS.RPC {
	public class BattleEffectInfo : IJsonLoadable<BattleEffectInfo>
	{
		public BattleEffectInfo(int acceptCardId, string effect, int effectType, int? hitStatus, bool? isKill)
		{
			AcceptCardId = acceptCardId;
			Effect = effect;
			EffectType = effectType;
			HitStatus = hitStatus;
			IsKill = isKill;
		}

		public BattleEffectInfo()
		{
		}

		public override string ToString()
		{
			// HitStatus and IsKill are optional and are written as null when unset, so an entry
			// that carries neither still yields all five keys in the same order. Effect is free
			// text and goes to ToJson unchanged.
			var strings = new[] {
				"\"accept_card_id\":" + AcceptCardId.ToJson(),
				"\"effect\":" + Effect.ToJson(),
				"\"effect_type\":" + EffectType.ToJson(),
				"\"hit_status\":" + (HitStatus != null ? HitStatus.ToJson() : "null"),
				"\"is_kill\":" + (IsKill != null ? IsKill.ToJson() : "null")
			};
			return "{" + string.Join(",", strings) + "}";
		}

		/// <summary>
		/// 受け武将カードID
		/// </summary>
		public int AcceptCardId
		{
			get;
			set;
		}

		/// <summary>
		/// 効果表記(例:999+107(+999)、戦力低下、▼▲等)
		/// </summary>
		public string Effect
		{
			get;
			set;
		}

		/// <summary>
		/// 効果種別
		/// </summary>
		public int EffectType
		{
			get;
			set;
		}

		/// <summary>
		/// 命中状態
		/// </summary>
		public int? HitStatus
		{
			get;
			set;
		}

		/// <summary>
		/// 死亡したか
		/// </summary>
		public bool? IsKill
		{
			get;
			set;
		}

		public BattleEffectInfo LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static BattleEffectInfo Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static BattleEffectInfo Parse(JsonData jsonData)
		{
			// The typed null only selects BattleEffectInfo as the target for Create; no existing
			// instance is filled.
			return jsonData.Create((BattleEffectInfo) null);
		}

		public static List<BattleEffectInfo> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<BattleEffectInfo>) null);
		}
	}
}
