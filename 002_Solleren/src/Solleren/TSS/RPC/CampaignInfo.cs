/*
 * Carries a single update date string and maps it to and from JSON. ToString yields an object with
 * the lone key update_date, and Parse builds one from JSON text via JsonMapper and Create.
 */
using System.Linq;
using LitJson.Solleren;
using System.Collections.Generic;

namespace Solleren.TSS.RPC {
	public class CampaignInfo : IJsonLoadable<CampaignInfo>
	{
		public CampaignInfo(string updateDate)
		{
			UpdateDate = updateDate;
		}

		public CampaignInfo()
		{
		}

		public override string ToString()
		{
			var strings = new[] {
				"\"update_date\":" + UpdateDate.ToJson()
			};
			return "{" + string.Join(",", strings) + "}";
		}

		/// <summary>
		/// キャンペーン最終更新日
		/// </summary>
		public string UpdateDate
		{
			get;
			set;
		}

		/// <summary>
		/// Ignores the current instance and returns a new one built by Parse(JsonData).
		/// </summary>
		public CampaignInfo LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static CampaignInfo Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static CampaignInfo Parse(JsonData jsonData)
		{
			return jsonData.Create((CampaignInfo) null);
		}

		public static List<CampaignInfo> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create((List<CampaignInfo>) null);
		}

	}
}
