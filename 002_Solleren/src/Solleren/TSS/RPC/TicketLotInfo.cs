/*
 * Describes a ticket-paid lottery draw with type, optional ticket value, draw count, optional draw
 * limit and tickets needed, and converts it to and from JSON. ToString writes snake_case keys in
 * declaration order, and the Parse overloads and LoadJson all go through Create.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class TicketLotInfo : IJsonLoadable<TicketLotInfo>
	{
		public int LotType{ get; set; }
		/// <summary>
		/// Ticket may be absent while NeedTicket is always a number. ToString writes "ticket":null
		/// when Ticket has no value.
		/// </summary>
		public int? Ticket{ get; set; }
		public int DrawingCardCount{ get; set; }
		/// <summary>
		/// Optional: written as null when unset, like Ticket.
		/// </summary>
		public int? DrawableLimitCount{ get; set; }
		public int NeedTicket{ get; set; }

		public TicketLotInfo()
		{
		}

		public TicketLotInfo(int lotType, int? ticket, int drawingCardCount, int? drawableLimitCount, int needTicket)
		{
			this.LotType = lotType;
			this.Ticket = ticket;
			this.DrawingCardCount = drawingCardCount;
			this.DrawableLimitCount = drawableLimitCount;
			this.NeedTicket = needTicket;
		}

		override public string ToString() {
			string[] parameters = {
				"\"lot_type\":"+LotType.ToJson(),
				"\"ticket\":"+(Ticket.HasValue ? Ticket.ToJson() : "null"),
				"\"drawing_card_count\":"+DrawingCardCount.ToJson(),
				"\"drawable_limit_count\":"+(DrawableLimitCount.HasValue ? DrawableLimitCount.ToJson() : "null"),
				"\"need_ticket\":"+NeedTicket.ToJson(),
			};
			return "{" + string.Join(",", parameters) + "}";
		}

		/// <summary>
		/// Forwards to the static Parse and does not read or change this instance.
		/// </summary>
		public TicketLotInfo LoadJson(JsonData json)
			{ return Parse(json); }
		static public TicketLotInfo Parse(string json)
			{ return Parse(JsonMapper.ToObject(json)); }
		static public TicketLotInfo Parse(JsonData jsonData)
			{ return jsonData.Create((TicketLotInfo) null); }
		static public List<TicketLotInfo> ParseList(string json)
			{ return JsonMapper.ToObject(json).Create((List<TicketLotInfo>) null); }
	}
}
