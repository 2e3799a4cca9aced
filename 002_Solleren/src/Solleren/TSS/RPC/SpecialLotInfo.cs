/*
 * Describes a special lottery draw with its draw count, optional limits and sale type, cost and
 * image URL, and converts it to and from JSON. ToString writes snake_case keys in declaration
 * order, and the Parse overloads and LoadJson all end in Create.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class SpecialLotInfo : IJsonLoadable<SpecialLotInfo>
	{
		public int LotType{ get; set; }
		public int DrawingCardCount{ get; set; }
		/// <summary>
		/// These three nullable ints are written as the literal null when unset. For example,
		/// DrawableMaxCount with no value gives "drawable_max_count":null.
		/// </summary>
		public int? DrawableLimitCount{ get; set; }
		public int? DrawableMaxCount{ get; set; }
		public int? SaleType{ get; set; }
		public UserPoint Cost{ get; set; }
		public string ImageUrl{ get; set; }

		public SpecialLotInfo()
		{
		}

		public SpecialLotInfo(int lotType, int drawingCardCount, int? drawableLimitCount, int? drawableMaxCount, int? saleType, UserPoint cost, string imageUrl)
		{
			this.LotType = lotType;
			this.DrawingCardCount = drawingCardCount;
			this.DrawableLimitCount = drawableLimitCount;
			this.DrawableMaxCount = drawableMaxCount;
			this.SaleType = saleType;
			this.Cost = cost;
			this.ImageUrl = imageUrl;
		}

		/// <summary>
		/// Cost and ImageUrl are passed to ToJson without the HasValue-style guard that the
		/// nullable ints get.
		/// </summary>
		override public string ToString() {
			string[] parameters = {
				"\"lot_type\":"+LotType.ToJson(),
				"\"drawing_card_count\":"+DrawingCardCount.ToJson(),
				"\"drawable_limit_count\":"+(DrawableLimitCount.HasValue ? DrawableLimitCount.ToJson() : "null"),
				"\"drawable_max_count\":"+(DrawableMaxCount.HasValue ? DrawableMaxCount.ToJson() : "null"),
				"\"sale_type\":"+(SaleType.HasValue ? SaleType.ToJson() : "null"),
				"\"cost\":"+Cost.ToJson(),
				"\"image_url\":"+ImageUrl.ToJson(),
			};
			return "{" + string.Join(",", parameters) + "}";
		}

		/// <summary>
		/// Delegates to the static Parse and leaves this instance unchanged.
		/// </summary>
		public SpecialLotInfo LoadJson(JsonData json)
			{ return Parse(json); }
		static public SpecialLotInfo Parse(string json)
			{ return Parse(JsonMapper.ToObject(json)); }
		static public SpecialLotInfo Parse(JsonData jsonData)
			{ return jsonData.Create((SpecialLotInfo) null); }
		static public List<SpecialLotInfo> ParseList(string json)
			{ return JsonMapper.ToObject(json).Create((List<SpecialLotInfo>) null); }
	}
}
