/*
 * Bundles four integer settings and a tile version string and converts them to and from JSON.
 * ToString writes the five keys in declaration order, and Parse or ParseList read them back
 * through LitJson.Solleren. LoadJson ignores the receiver and returns a new instance.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class WarInfo : IJsonLoadable<WarInfo>
	{
		public WarInfo()
		{
		}
		
		public WarInfo(int maxSetCardNum, int maxVillageNum, int chatPollingInterval, int dispatchCancellationLimitTime, string warTileVersion)
		{

			MaxSetCardNum = maxSetCardNum;

			MaxVillageNum = maxVillageNum;

			ChatPollingInterval = chatPollingInterval;

			DispatchCancellationLimitTime = dispatchCancellationLimitTime;

			WarTileVersion = warTileVersion;
		}

		public int MaxSetCardNum { get; set; }
		
		public int MaxVillageNum { get; set; }
		
		/// <summary>
		/// No unit is defined here for the polling interval or the cancellation limit; both are
		/// plain ints that are passed through unchanged.
		/// </summary>
		public int ChatPollingInterval { get; set; }
		
		public int DispatchCancellationLimitTime { get; set; }
		
		public string WarTileVersion { get; set; }
		
		
		public override string ToString()
		{
			// WarTileVersion is the one field checked for null, so an unset version is written as
			// "war_tile_version":null. The four ints always carry a value, which is 0 after the
			// parameterless constructor.
			var props = new []{ 
				"\"max_set_card_num\":" + MaxSetCardNum.ToJson(),
				"\"max_village_num\":" + MaxVillageNum.ToJson(),
				"\"chat_polling_interval\":" + ChatPollingInterval.ToJson(),
				"\"dispatch_cancellation_limit_time\":" + DispatchCancellationLimitTime.ToJson(),
				"\"war_tile_version\":" + (WarTileVersion != null ? WarTileVersion.ToJson() : "null")
			};
			
			return "{" + string.Join(",", props) + "}";
		}
		
		public WarInfo LoadJson(LitJson.Solleren.JsonData json)
		{
			return Parse(json);
		}
		
		public static WarInfo Parse(string json)
		{
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		
		public static WarInfo Parse(LitJson.Solleren.JsonData jsonData)
		{
			return jsonData.Create((WarInfo)null);
		}

		public static List<WarInfo> ParseList(string json)
		{
			return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<WarInfo>)null);
		}
	}
}
