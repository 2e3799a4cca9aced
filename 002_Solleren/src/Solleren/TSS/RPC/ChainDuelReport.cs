/*
 * Carries a full chain duel result: a duel id, a date string, a victory flag, a title, two
 * ChainDuelUser sides, a present message that may be null, rating_from and rating_to values, and a
 * list of ChainDuelBattle entries. Reading goes from text through JsonMapper.ToObject into
 * Parse(JsonData), which LoadJson shares. Writing goes through ToString, which nests the ToJson
 * output of each user and battle. Date stays a plain string, so this class does no date parsing or
 * format check.
 */
using LitJson.Solleren;
using System.Linq;
using System.Collections.Generic;
namespace Solleren.TSS.RPC
{
    public class ChainDuelReport : IJsonLoadable<ChainDuelReport>
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public ChainDuelReport()
        {
        }
        /// <summary>
        /// destructive constructor
        /// </summary>
        public ChainDuelReport(int duelId, string date, bool isVictory, string title, ChainDuelUser own, ChainDuelUser opponent, string presentMessage, int ratingFrom, int ratingTo, List<ChainDuelBattle> battles)
        {
            // No argument is checked. Nested objects and the battle list are kept by reference,
            // not copied.
            this.DuelId = duelId;
            this.Date = date;
            this.IsVictory = isVictory;
            this.Title = title;
            this.Own = own;
            this.Opponent = opponent;
            this.PresentMessage = presentMessage;
            this.RatingFrom = ratingFrom;
            this.RatingTo = ratingTo;
            this.Battles = battles;
        }

        /// <summary>
        /// duel_id
        /// </summary>
        public int DuelId { get; set; }
        /// <summary>
        /// date
        /// </summary>
        public string Date { get; set; }
        /// <summary>
        /// is_victory
        /// </summary>
        public bool IsVictory { get; set; }
        /// <summary>
        /// title
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// own
        /// </summary>
        public ChainDuelUser Own { get; set; }
        /// <summary>
        /// opponent
        /// </summary>
        public ChainDuelUser Opponent { get; set; }
        /// <summary>
        /// present_message
        /// </summary>
        public string PresentMessage { get; set; }
        /// <summary>
        /// rating_from
        /// </summary>
        public int RatingFrom { get; set; }
        /// <summary>
        /// rating_to
        /// </summary>
        public int RatingTo { get; set; }
        /// <summary>
        /// battles
        /// </summary>
        public List<ChainDuelBattle> Battles { get; set; }
    
        /// <summary>
        /// JSON文字列を取得します
        /// </summary>
        public override string ToString()
        {
            // Only present_message is guarded, and a null message becomes the literal null. Own,
            // Opponent and the other strings go to ToJson as they are. Battles must be non-null
            // because Select runs on it directly, and an empty Battles list writes "battles":[].
            string[] elements = {
                "\"duel_id\":" + this.DuelId.ToJson(),
                "\"date\":" + this.Date.ToJson(),
                "\"is_victory\":" + this.IsVictory.ToJson(),
                "\"title\":" + this.Title.ToJson(),
                "\"own\":" + this.Own.ToJson(),
                "\"opponent\":" + this.Opponent.ToJson(),
                "\"present_message\":" + (this.PresentMessage != null ? this.PresentMessage.ToJson() : "null"),
                "\"rating_from\":" + this.RatingFrom.ToJson(),
                "\"rating_to\":" + this.RatingTo.ToJson(),
                "\"battles\":" + "[" + string.Join(",", this.Battles.Select(i => i.ToJson()).ToArray()) + "]",
            };
            // The ten pieces are joined in declaration order, so rating_from always comes right
            // before rating_to and battles comes last.
            return "{" + string.Join(",", elements) + "}";
        }
        public ChainDuelReport LoadJson(JsonData json)
        {
            // Returns the result of Parse; this instance is left as it was.
            return Parse(json);
        }
    
        /// <summary>
        /// JSON文字列をパースメソッド
        /// </summary>
        public static ChainDuelReport Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
    
        /// <summary>
        /// LitJsonオブジェクトをパースメソッド
        /// </summary>
        public static ChainDuelReport Parse(JsonData jsonData)
        {
            return jsonData.Create((ChainDuelReport)null);
        }
    
        /// <summary>
        /// JSON リストをパースする
        /// </summary>
        public static List<ChainDuelReport> ParseList(string json)
        {
            // Reads the text once and asks Create for a List of reports from the resulting tree.
            return JsonMapper.ToObject(json).Create((List<ChainDuelReport>)null);
        }
    }
}
