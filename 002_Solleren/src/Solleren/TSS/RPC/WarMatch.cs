/*
 * Describes one war match as two time strings, a schedule id and an entry flag, and converts it to
 * and from JSON. ToString writes the values in declaration order, and the Parse methods rebuild
 * instances from text or from a JsonData tree.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class WarMatch : IJsonLoadable<WarMatch>
	{
		public WarMatch()
		{
		}
		
		public WarMatch(string matchingTime, string startTime, int scheduleId, bool isEntry)
		{

			MatchingTime = matchingTime;

			StartTime = startTime;

			ScheduleId = scheduleId;

			IsEntry = isEntry;
		}

		/// <summary>
		/// Both time values stay as strings exactly as they were received or set.
		/// </summary>
		public string MatchingTime { get; set; }
		
		public string StartTime { get; set; }
		
		public int ScheduleId { get; set; }
		
		/// <summary>
		/// It is false after the parameterless constructor until it is set or parsed.
		/// </summary>
		public bool IsEntry { get; set; }
		
		
		public override string ToString()
		{
			var props = new []{ 
				"\"matching_time\":" + MatchingTime.ToJson(),
				"\"start_time\":" + StartTime.ToJson(),
				"\"schedule_id\":" + ScheduleId.ToJson(),
				"\"is_entry\":" + IsEntry.ToJson()
			};
			
			return "{" + string.Join(",", props) + "}";
		}
		
		/// <summary>
		/// Does not fill this instance; use the returned object.
		/// </summary>
		public WarMatch LoadJson(LitJson.Solleren.JsonData json)
		{
			return Parse(json);
		}
		
		public static WarMatch Parse(string json)
		{
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		
		public static WarMatch Parse(LitJson.Solleren.JsonData jsonData)
		{
			return jsonData.Create((WarMatch)null);
		}

		public static List<WarMatch> ParseList(string json)
		{
			return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<WarMatch>)null);
		}
	}
}
