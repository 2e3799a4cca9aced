/*
 * Describes one world entry with its id, name, user name, a registration flag and an optional card
 * count, and converts it to and from JSON. ToString writes the fields in declaration order under
 * snake_case keys.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class TakingOverWorldInfo : IJsonLoadable<TakingOverWorldInfo>
	{
		public int WorldId{ get; set; }
		public string WorldName{ get; set; }
		/// <summary>
		/// UserName is null-checked in ToString and written as null when absent, while WorldName is
		/// passed to ToJson without a check.
		/// </summary>
		public string UserName{ get; set; }
		public bool RegistFlg{ get; set; }
		/// <summary>
		/// With no value, ToString writes "card_count":null instead of a number.
		/// </summary>
		public int? CardCount{ get; set; }

		public TakingOverWorldInfo()
		{
		}

		public TakingOverWorldInfo(int worldId, string worldName, string userName, bool registFlg, int? cardCount)
		{
			this.WorldId = worldId;
			this.WorldName = worldName;
			this.UserName = userName;
			this.RegistFlg = registFlg;
			this.CardCount = cardCount;
		}

		override public string ToString() {
			string[] parameters = {
				"\"world_id\":"+WorldId.ToJson(),
				"\"world_name\":"+WorldName.ToJson(),
				"\"user_name\":"+(UserName != null ? UserName.ToJson() : "null"),
				"\"regist_flg\":"+RegistFlg.ToJson(),
				"\"card_count\":"+(CardCount.HasValue ? CardCount.ToJson() : "null"),
			};
			return "{" + string.Join(",", parameters) + "}";
		}

		/// <summary>
		/// Hands off to the static Parse, so this instance stays as it was.
		/// </summary>
		public TakingOverWorldInfo LoadJson(JsonData json)
			{ return Parse(json); }
		static public TakingOverWorldInfo Parse(string json)
			{ return Parse(JsonMapper.ToObject(json)); }
		static public TakingOverWorldInfo Parse(JsonData jsonData)
			{ return jsonData.Create((TakingOverWorldInfo) null); }
		static public List<TakingOverWorldInfo> ParseList(string json)
			{ return JsonMapper.ToObject(json).Create((List<TakingOverWorldInfo>) null); }
	}
}
