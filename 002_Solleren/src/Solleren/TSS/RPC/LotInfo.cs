/*
 * Describes the lot offers in a JSON reply: a card count, one object per lot kind, lists of ticket
 * and special lots, and two image URLs. It can be built by hand through the full constructor or
 * from JSON through Parse. ParseList reads a whole JSON array into a list of them in one Create
 * call, and ToString writes every property back under its snake_case key.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class LotInfo : IJsonLoadable<LotInfo>
    {
        /// <summary>
        /// Leaves every property at its default: zero for HasCardCount and null for the rest.
        /// </summary>
        public LotInfo()
        {
        }

        /// <summary>
        /// Copies each argument to the property of the same name with no checks, so null lists or
        /// objects are stored as given.
        /// </summary>
        public LotInfo(int hasCardCount, LiteLotInfo liteLotInfo, GoldLotInfo goldLotInfo, ReamGoldLotInfo reamGoldLotInfo, List<TicketLotInfo> ticketLotInfo, List<SpecialLotInfo> specialLotInfo, ChanceLotInfo chanceLotInfo, BoxLotInfo boxLotInfo, CollaboLotInfo collaboLotInfo, string imageUrl1, string imageUrl2)
        {
            HasCardCount = hasCardCount;
            LiteLotInfo = liteLotInfo;
            GoldLotInfo = goldLotInfo;
            ReamGoldLotInfo = reamGoldLotInfo;
            TicketLotInfo = ticketLotInfo;
            SpecialLotInfo = specialLotInfo;
            ChanceLotInfo = chanceLotInfo;
            BoxLotInfo = boxLotInfo;
            CollaboLotInfo = collaboLotInfo;
            ImageUrl1 = imageUrl1;
            ImageUrl2 = imageUrl2;
        }

        public int HasCardCount { get; set; }
        public LiteLotInfo LiteLotInfo { get; set; }
        public GoldLotInfo GoldLotInfo { get; set; }
        public ReamGoldLotInfo ReamGoldLotInfo { get; set; }
        public List<TicketLotInfo> TicketLotInfo { get; set; }
        public List<SpecialLotInfo> SpecialLotInfo { get; set; }
        public ChanceLotInfo ChanceLotInfo { get; set; }
        public BoxLotInfo BoxLotInfo { get; set; }
        public CollaboLotInfo CollaboLotInfo { get; set; }
        public string ImageUrl1 { get; set; }
        public string ImageUrl2 { get; set; }

        public override string ToString()
        {
            // TicketLotInfo and SpecialLotInfo become null or a bracketed array, while the other
            // lot objects go straight to ToJson. The image URLs map to "image_url_1" and
            // "image_url_2", with an underscore before the digit.
            string[] strList = {
                "\"has_card_count\":" + HasCardCount.ToJson(),
                "\"lite_lot_info\":" + LiteLotInfo.ToJson(),
                "\"gold_lot_info\":" + GoldLotInfo.ToJson(),
                "\"ream_gold_lot_info\":" + ReamGoldLotInfo.ToJson(),
                "\"ticket_lot_info\":" + (TicketLotInfo != null ? "[" + string.Join(",", TicketLotInfo.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
                "\"special_lot_info\":" + (SpecialLotInfo != null ? "[" + string.Join(",", SpecialLotInfo.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
                "\"chance_lot_info\":" + ChanceLotInfo.ToJson(),
                "\"box_lot_info\":" + BoxLotInfo.ToJson(),
                "\"collabo_lot_info\":" + CollaboLotInfo.ToJson(),
                "\"image_url_1\":" + ImageUrl1.ToJson(),
                "\"image_url_2\":" + ImageUrl2.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public LotInfo LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static LotInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static LotInfo Parse(JsonData jsonData)
        {
            return jsonData.Create((LotInfo)null);
        }

        /// <summary>
        /// Converts the whole text in one Create call for List&lt;LotInfo&gt;, without calling
        /// Parse for each element.
        /// </summary>
        public static List<LotInfo> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<LotInfo>)null);
        }
    }
}
