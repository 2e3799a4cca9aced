/*
 * Holds one GoldLotInfo record: LotType, an optional Ticket, DrawingCardCount, an optional
 * DrawableLimitCount, a UserPoint Cost, NeedTicket and ImageUrl. ToString writes it as JSON with
 * null for the missing optional counts, and the Parse overloads rebuild it through the Create
 * extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
	public class GoldLotInfo : IJsonLoadable<GoldLotInfo> {
		public GoldLotInfo() {
		}

		public GoldLotInfo(Int32 lotType,
		                   Int32? ticket,
		                   Int32 drawingCardCount,
		                   Int32? drawableLimitCount,
		                   UserPoint cost,
		                   Int32 needTicket,
		                   string imageUrl) {
			this.LotType = lotType;
			this.Ticket = ticket;
			this.DrawingCardCount = drawingCardCount;
			this.DrawableLimitCount = drawableLimitCount;
			this.Cost = cost;
			this.NeedTicket = needTicket;
			this.ImageUrl = imageUrl;
		}

		public Int32 LotType { get; set; }
		public Int32? Ticket { get; set; }
		public Int32 DrawingCardCount { get; set; }
		public Int32? DrawableLimitCount { get; set; }
		public UserPoint Cost { get; set; }
		public Int32 NeedTicket { get; set; }
		public string ImageUrl { get; set; }

		public override string ToString() {
			// Ticket and DrawableLimitCount are the only guarded members. For instance, a record
			// with no DrawableLimitCount writes "drawable_limit_count":null, while Cost and
			// ImageUrl go straight to ToJson.
			var args = new string[] {
				"\"lot_type\":" + this.LotType.ToJson(),
				"\"ticket\":" + (this.Ticket.HasValue ? this.Ticket.ToJson() : "null"),
				"\"drawing_card_count\":" + this.DrawingCardCount.ToJson(),
				"\"drawable_limit_count\":" + (this.DrawableLimitCount.HasValue ? this.DrawableLimitCount.ToJson() : "null"),
				"\"cost\":" + this.Cost.ToJson(),
				"\"need_ticket\":" + this.NeedTicket.ToJson(),
				"\"image_url\":" + this.ImageUrl.ToJson()
			};
			return "{" + string.Join(",", args) + "}";
		}

		#region IJsonLoadable
		public GoldLotInfo LoadJson(JsonData json) {
			return Parse(json);
		}

		public static GoldLotInfo Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static GoldLotInfo Parse(JsonData jsonData) {
			return jsonData.Create((GoldLotInfo) null);
		}

		/// <summary>
		/// The typed null picks the List&lt;GoldLotInfo&gt; overload of Create.
		/// </summary>
		public static List<GoldLotInfo> ParseList(string json) {
			return JsonMapper.ToObject(json).Create((List<GoldLotInfo>) null);
		}
		#endregion
	}
}
