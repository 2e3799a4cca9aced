/*
 * Holds destroy-progress figures for one capture target and converts them to and from JSON.
 * Parse(string) turns text into a JsonData tree and hands it to Parse(JsonData), which builds the
 * object. ToString goes the other way and writes four keys in a fixed order.
 */
using System.Linq;
using LitJson.Solleren;
using System.Collections.Generic;

namespace Solleren.TSS.RPC {
	public class BaseCaptureDestroyInfo : IJsonLoadable<BaseCaptureDestroyInfo>
	{
		public BaseCaptureDestroyInfo(int totalDestroy, int? contributionNeedDestroy, int? durability, string npcRevivalDate)
		{
			TotalDestroy = totalDestroy;
			ContributionNeedDestroy = contributionNeedDestroy;
			Durability = durability;
			NpcRevivalDate = npcRevivalDate;
		}

		public BaseCaptureDestroyInfo()
		{
		}

		public override string ToString()
		{
			// The two nullable counts are checked first and written as the bare word null when
			// they have no value, so an unset ContributionNeedDestroy reads
			// "contribution_need_destroy":null. TotalDestroy and NpcRevivalDate go straight to
			// ToJson.
			var strings = new[] {
				"\"total_destroy\":" + TotalDestroy.ToJson(),
				"\"contribution_need_destroy\":" + (ContributionNeedDestroy != null ? ContributionNeedDestroy.ToJson() : "null"),
				"\"durability\":" + (Durability != null ? Durability.ToJson() : "null"),
				"\"npc_revival_date\":" + NpcRevivalDate.ToJson()
			};
			return "{" + string.Join(",", strings) + "}";
		}

		/// <summary>
		/// 占領度
		/// </summary>
		public int TotalDestroy
		{
			get;
			set;
		}

		/// <summary>
		/// コントリビューション必要占領度
		/// </summary>
		public int? ContributionNeedDestroy
		{
			get;
			set;
		}

		/// <summary>
		/// 耐久値
		/// </summary>
		public int? Durability
		{
			get;
			set;
		}

		/// <summary>
		/// NPC復刻予定日
		/// </summary>
		public string NpcRevivalDate
		{
			get;
			set;
		}

		public BaseCaptureDestroyInfo LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static BaseCaptureDestroyInfo Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static BaseCaptureDestroyInfo Parse(JsonData jsonData)
		{
			return jsonData.Create((BaseCaptureDestroyInfo) null);
		}

		public static List<BaseCaptureDestroyInfo> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<BaseCaptureDestroyInfo>) null);
		}

	}
}
