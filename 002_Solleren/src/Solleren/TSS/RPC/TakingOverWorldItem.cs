/*
 * Holds an item name and its count, and converts it to and from JSON through Create and ToString.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class TakingOverWorldItem : IJsonLoadable<TakingOverWorldItem>
	{
		public string ItemName{ get; set; }
		public int ItemCount{ get; set; }

		public TakingOverWorldItem()
		{
		}

		public TakingOverWorldItem(string itemName, int itemCount)
		{
			this.ItemName = itemName;
			this.ItemCount = itemCount;
		}

		/// <summary>
		/// Produces two fragments, item_name and item_count, in that order inside braces. ItemName
		/// is not checked for null first.
		/// </summary>
		override public string ToString() {
			string[] parameters = {
				"\"item_name\":"+ItemName.ToJson(),
				"\"item_count\":"+ItemCount.ToJson(),
			};
			return "{" + string.Join(",", parameters) + "}";
		}

		/// <summary>
		/// The returned object comes from Parse, not from this instance.
		/// </summary>
		public TakingOverWorldItem LoadJson(JsonData json)
			{ return Parse(json); }
		static public TakingOverWorldItem Parse(string json)
			{ return Parse(JsonMapper.ToObject(json)); }
		static public TakingOverWorldItem Parse(JsonData jsonData)
			{ return jsonData.Create((TakingOverWorldItem) null); }
		static public List<TakingOverWorldItem> ParseList(string json)
			{ return JsonMapper.ToObject(json).Create((List<TakingOverWorldItem>) null); }
	}
}
