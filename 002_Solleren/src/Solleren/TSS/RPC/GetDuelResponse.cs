/*
 * Models a duel status reply: grade, points, rank, rewards, win and loss record, deck, league and
 * chain duel data, dissolve times, cost and rarity caps, notices and reports. Parsing goes from
 * text through JsonMapper.ToObject to Parse(JsonData), whose Create call builds the object.
 * ToString goes the other way, writing each property under a snake_case key in declaration order.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class GetDuelResponse : IJsonLoadable<GetDuelResponse>
    {
        public int Grade { get; set; }
        public int Point { get; set; }
        public int Rank { get; set; }
        /// <summary>
        /// Nullable, like MaxRarity, so the reply can leave it without a value. ToString passes it
        /// to ToJson as is.
        /// </summary>
        public int? RewardGrade { get; set; }
        public List<RewardItem> Reward { get; set; }
        public string Message { get; set; }
        public int RecordWin { get; set; }
        public int RecordLose { get; set; }
        /// <summary>
        /// This time, like PermitDissolveTime and LimitDissolveTime, is kept as a raw string, and
        /// nothing in this class parses it.
        /// </summary>
        public string NextDuelTime { get; set; }
        public DuelDeck DuelDeck { get; set; }
        public bool CanEntry { get; set; }
        public bool LeagueDuelVisible { get; set; }
        public LeagueDuel LeagueDuel { get; set; }
        public ChainDuel ChainDuel { get; set; }
        public string PermitDissolveTime { get; set; }
        public string LimitDissolveTime { get; set; }
        public int MaxCost { get; set; }
        public Rarity? MaxRarity { get; set; }
        public List<string> NotificationMessage { get; set; }
        public List<DuelReport> DuelReport { get; set; }
        public bool IsLimitedtimeDuelNoticePageConfirmed { get; set; }
        public List<CardRarityCollaboPointBonus> CardRarityCollaboPointBonusList { get; set; }

        /// <summary>
        /// Lists are null-checked here and written either as null or as a bracketed, comma-joined
        /// array. Single objects such as DuelDeck, LeagueDuel and ChainDuel, and the plain values,
        /// go straight to ToJson with no check in this method. Each property needs its own entry in
        /// this array for the printed JSON to be complete.
        /// </summary>
        public override string ToString()
        {
            string[] strList = {
                "\"grade\":" + Grade.ToJson(),
                "\"point\":" + Point.ToJson(),
                "\"rank\":" + Rank.ToJson(),
                "\"reward_grade\":" + RewardGrade.ToJson(),
                "\"reward\":" + (Reward != null ? "[" + string.Join(",", Reward.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
                "\"message\":" + Message.ToJson(),
                "\"record_win\":" + RecordWin.ToJson(),
                "\"record_lose\":" + RecordLose.ToJson(),
                "\"next_duel_time\":" + NextDuelTime.ToJson(),
                "\"duel_deck\":" + DuelDeck.ToJson(),
                "\"can_entry\":" + CanEntry.ToJson(),
                "\"league_duel_visible\":" + LeagueDuelVisible.ToJson(),
                "\"league_duel\":" + LeagueDuel.ToJson(),
                "\"chain_duel\":" + ChainDuel.ToJson(),
                "\"permit_dissolve_time\":" + PermitDissolveTime.ToJson(),
                "\"limit_dissolve_time\":" + LimitDissolveTime.ToJson(),
                "\"max_cost\":" + MaxCost.ToJson(),
                "\"max_rarity\":" + MaxRarity.ToJson(),
                "\"notification_message\":" + (NotificationMessage != null ? "[" + string.Join(",", NotificationMessage.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
                "\"duel_report\":" + (DuelReport != null ? "[" + string.Join(",", DuelReport.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
                "\"is_limitedtime_duel_notice_page_confirmed\":" + IsLimitedtimeDuelNoticePageConfirmed.ToJson(),
                "\"card_rarity_collabo_point_bonus_list\":" + (CardRarityCollaboPointBonusList != null ? "[" + string.Join(",", CardRarityCollaboPointBonusList.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
            };
            // With 22 entries, the result has 22 comma-separated pairs wrapped in one pair of
            // braces.
            return "{" + string.Join(",", strList) + "}";
        }

        public GetDuelResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetDuelResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static GetDuelResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetDuelResponse)null);
        }
    }
}
