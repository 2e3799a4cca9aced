using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// ReamGoldLotInfo の Model クラスです。
    /// </summary>
    public class ReamGoldLotInfo : IJsonLoadable<ReamGoldLotInfo>
    {

        public ReamGoldLotInfo()
        {
        }

		/// <summary>
		/// Ticket and the drawable limit are nullable, while the needed ticket count is not.
		/// </summary>
		public ReamGoldLotInfo( int lotType, int? ticket, int drawingCardCount, int? drawableLimitCount, UserPoint cost, int needTicket )
        {
            LotType = lotType;
            Ticket = ticket;
            DrawingCardCount = drawingCardCount;
            DrawableLimitCount = drawableLimitCount;
            Cost = cost;
            NeedTicket = needTicket;
        }

		public int LotType { get; set; }
        public int? Ticket { get; set; }
        public int DrawingCardCount { get; set; }
        public int? DrawableLimitCount { get; set; }
        public UserPoint Cost { get; set; }
        public int NeedTicket { get; set; }

		/// <summary>
		/// Writes six keys in declaration order, from lot_type through need_ticket.
		/// </summary>
		public override string ToString()
		{
			// Only ticket and drawable_limit_count have an explicit null branch. Cost goes
			// straight to ToJson.
			var jsonElements = new []{"\"lot_type\":" + LotType.ToJson(), "\"ticket\":" + (Ticket == null ? "null" : Ticket.ToJson()), "\"drawing_card_count\":" + DrawingCardCount.ToJson(), "\"drawable_limit_count\":" + (DrawableLimitCount == null ? "null" : DrawableLimitCount.ToJson()), "\"cost\":" + Cost.ToJson(), "\"need_ticket\":" + NeedTicket.ToJson()};
			return "{" + string.Join(",", jsonElements) + "}";
		}

		/// <summary>
		/// Ignores the current instance and returns a new object built from the given data.
		/// </summary>
		public ReamGoldLotInfo LoadJson(JsonData json)
        {
			return ReamGoldLotInfo.Parse(json);
		}

		/// <summary>
		/// JSON 文字列から ReamGoldLotInfo のオブジェクトを生成します。
		/// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
		/// </summary>
		/// <param name="json">JSON 文字列</param>
		/// <returns>ReamGoldLotInfo のオブジェクト</returns>
		public static new ReamGoldLotInfo Parse(string json)
        {
			return ReamGoldLotInfo.Parse(LitJson.Solleren.JsonMapper.ToObject(json));
		}

		/// <summary>
		/// JsonData から ReamGoldLotInfo のオブジェクトを生成します。
		/// </summary>
		/// <param name="jsonData">JsonData</param>
		/// /// <returns>ReamGoldLotInfo のオブジェクト</returns>
		public static ReamGoldLotInfo Parse(JsonData jsonData)
        {
			// Maps the JsonData to new lottery info, passing null as the extra argument.
			return jsonData.Create<ReamGoldLotInfo>(null);
		}

        /// <summary>
        /// JSON 文字列から List の ReamGoldLotInfo のオブジェクトを生成します。
        /// JSON 文字列は JSON 文字チェック処理を通過している必要があります.
        /// </summary>
        /// <param name="json">JSON 文字列</param>
        /// <returns>List の ReamGoldLotInfo のオブジェクト</returns>
        public static new List<ReamGoldLotInfo> ParseList(string json)
        {
            // The text must hold a JSON array at the top level, since the result is built as a
            // list.
            var jd = LitJson.Solleren.JsonMapper.ToObject(json);
            return jd.Create<List<ReamGoldLotInfo>>(null);
        }
    }
}
