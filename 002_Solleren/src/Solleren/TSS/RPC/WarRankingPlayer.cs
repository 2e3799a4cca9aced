/*
 * Pairs a RankingEntry with alliance and user names and converts the record to and from JSON. It
 * is the element type that WarRanking nests for its top player and for its ranking list.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	public class WarRankingPlayer : IJsonLoadable<WarRankingPlayer>
	{
		public WarRankingPlayer()
		{
		}
		
		public WarRankingPlayer(RankingEntry entry, string allianceName, string userName)
		{

			Entry = entry;

			AllianceName = allianceName;

			UserName = userName;
		}

		public RankingEntry Entry { get; set; }
		
		public string AllianceName { get; set; }
		
		public string UserName { get; set; }
		
		
		public override string ToString()
		{
			// Entry is written through ToJson as a nested value; its own fields are not listed
			// here.
			var props = new []{ 
				"\"entry\":" + Entry.ToJson(),
				"\"alliance_name\":" + AllianceName.ToJson(),
				"\"user_name\":" + UserName.ToJson()
			};
			
			return "{" + string.Join(",", props) + "}";
		}
		
		/// <summary>
		/// Returns the object from Parse and leaves this one untouched.
		/// </summary>
		public WarRankingPlayer LoadJson(LitJson.Solleren.JsonData json)
		{
			return Parse(json);
		}
		
		public static WarRankingPlayer Parse(string json)
		{
			return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}
		
		public static WarRankingPlayer Parse(LitJson.Solleren.JsonData jsonData)
		{
			// The typed null only selects the target type for Create.
			return jsonData.Create((WarRankingPlayer)null);
		}

		public static List<WarRankingPlayer> ParseList(string json)
		{
			return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<WarRankingPlayer>)null);
		}
	}
}
