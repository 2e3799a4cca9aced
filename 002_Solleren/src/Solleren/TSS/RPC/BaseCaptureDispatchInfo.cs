/*
 * Holds one dispatch entry, the element type of BaseCaptureDetail.DispatchInfo. It converts to and
 * from JSON with the same Parse, ParseList and ToString pattern as the sibling RPC types.
 */
using System.Linq;
using LitJson.Solleren;
using System.Collections.Generic;

namespace Solleren.TSS.RPC {
	public class BaseCaptureDispatchInfo : IJsonLoadable<BaseCaptureDispatchInfo>
	{
		public BaseCaptureDispatchInfo(string userName, Position villagePos, string arrivalTime, int? combatPower, int? destroyPower)
		{
			UserName = userName;
			VillagePos = villagePos;
			ArrivalTime = arrivalTime;
			CombatPower = combatPower;
			DestroyPower = destroyPower;
		}

		public BaseCaptureDispatchInfo()
		{
		}

		public override string ToString()
		{
			// Keys appear in constructor order. CombatPower and DestroyPower become null in the
			// output when unset, while UserName, VillagePos and ArrivalTime are handed to ToJson
			// without a check.
			var strings = new[] {
				"\"user_name\":" + UserName.ToJson(),
				"\"village_pos\":" + VillagePos.ToJson(),
				"\"arrival_time\":" + ArrivalTime.ToJson(),
				"\"combat_power\":" + (CombatPower != null ? CombatPower.ToJson() : "null"),
				"\"destroy_power\":" + (DestroyPower != null ? DestroyPower.ToJson() : "null")
			};
			return "{" + string.Join(",", strings) + "}";
		}

		/// <summary>
		/// 出撃ユーザ名
		/// </summary>
		public string UserName
		{
			get;
			set;
		}

		public Position VillagePos
		{
			get;
			set;
		}

		/// <summary>
		/// 到着予定日
		/// </summary>
		public string ArrivalTime
		{
			get;
			set;
		}

		/// <summary>
		/// 戦力
		/// </summary>
		public int? CombatPower
		{
			get;
			set;
		}

		/// <summary>
		/// 攻略力
		/// </summary>
		public int? DestroyPower
		{
			get;
			set;
		}

		/// <summary>
		/// Returns a new instance built from json and leaves the object it is called on unchanged,
		/// so callers must use the return value.
		/// </summary>
		public BaseCaptureDispatchInfo LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static BaseCaptureDispatchInfo Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static BaseCaptureDispatchInfo Parse(JsonData jsonData)
		{
			return jsonData.Create((BaseCaptureDispatchInfo) null);
		}

		public static List<BaseCaptureDispatchInfo> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<BaseCaptureDispatchInfo>) null);
		}

	}
}
