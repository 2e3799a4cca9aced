/*
 * Carries the current war match state: a war state number, a strife id, a list of StrifeTeamInfo
 * entries, several schedule times kept as strings, a next ranking update date and a MyRank
 * RankingEntry. Every reference-typed field may be null, and ToString writes each null one as the
 * JSON literal null, so a partly filled object still serializes. Parsing runs from text through
 * JsonMapper.ToObject to Parse(JsonData), which LoadJson shares. ParseList builds a list from one
 * JSON string.
 */
using LitJson.Solleren;
using System.Linq;
using System.Collections.Generic;
namespace Solleren.TSS.RPC
{
    public class CurrentWarMatchInfo : IJsonLoadable<CurrentWarMatchInfo>
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public CurrentWarMatchInfo()
        {
        }
        /// <summary>
        /// destructive constructor
        /// </summary>
        public CurrentWarMatchInfo(int warState, int strifeId, List<StrifeTeamInfo> teamStrifeList, string warMatchingTime, string warMatchingCondition, string warPreparationEndTime, string warStartTime, string warEndTime, string nextRankingUpdateDate, RankingEntry myRank)
        {
            this.WarState = warState;
            this.StrifeId = strifeId;
            // The team list is kept by reference, so later changes to the caller's list appear in
            // ToString output.
            this.TeamStrifeList = teamStrifeList;
            // All the time values are strings, so this class checks no ordering among the
            // matching, preparation end, start and end times.
            this.WarMatchingTime = warMatchingTime;
            this.WarMatchingCondition = warMatchingCondition;
            this.WarPreparationEndTime = warPreparationEndTime;
            this.WarStartTime = warStartTime;
            this.WarEndTime = warEndTime;
            this.NextRankingUpdateDate = nextRankingUpdateDate;
            // MyRank may be null, and ToString turns that into the JSON literal null.
            this.MyRank = myRank;
        }

        /// <summary>
        /// war_state
        /// </summary>
        public int WarState { get; set; }
        /// <summary>
        /// strife_id
        /// </summary>
        public int StrifeId { get; set; }
        /// <summary>
        /// team_strife_list
        /// </summary>
        public List<StrifeTeamInfo> TeamStrifeList { get; set; }
        /// <summary>
        /// war_matching_time
        /// </summary>
        public string WarMatchingTime { get; set; }
        /// <summary>
        /// war_matching_condition
        /// </summary>
        public string WarMatchingCondition { get; set; }
        /// <summary>
        /// war_preparation_end_time
        /// </summary>
        public string WarPreparationEndTime { get; set; }
        /// <summary>
        /// war_start_time
        /// </summary>
        public string WarStartTime { get; set; }
        /// <summary>
        /// war_end_time
        /// </summary>
        public string WarEndTime { get; set; }
        /// <summary>
        /// next_ranking_update_date
        /// </summary>
        public string NextRankingUpdateDate { get; set; }
        /// <summary>
        /// my_rank
        /// </summary>
        public RankingEntry MyRank { get; set; }
    
        /// <summary>
        /// JSON文字列を取得します
        /// </summary>
        public override string ToString()
        {
            // A null TeamStrifeList gives "team_strife_list":null, an empty one gives [], and two
            // teams give [t1,t2] from the ToJson of each entry. A default-constructed object
            // writes war_state and strife_id from 0 and writes null for the other eight keys.
            string[] elements = {
                "\"war_state\":" + this.WarState.ToJson(),
                "\"strife_id\":" + this.StrifeId.ToJson(),
                "\"team_strife_list\":" + (this.TeamStrifeList != null ? "[" + string.Join(",", this.TeamStrifeList.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
                "\"war_matching_time\":" + (this.WarMatchingTime != null ? this.WarMatchingTime.ToJson() : "null"),
                "\"war_matching_condition\":" + (this.WarMatchingCondition != null ? this.WarMatchingCondition.ToJson() : "null"),
                "\"war_preparation_end_time\":" + (this.WarPreparationEndTime != null ? this.WarPreparationEndTime.ToJson() : "null"),
                "\"war_start_time\":" + (this.WarStartTime != null ? this.WarStartTime.ToJson() : "null"),
                "\"war_end_time\":" + (this.WarEndTime != null ? this.WarEndTime.ToJson() : "null"),
                "\"next_ranking_update_date\":" + (this.NextRankingUpdateDate != null ? this.NextRankingUpdateDate.ToJson() : "null"),
                "\"my_rank\":" + (this.MyRank != null ? this.MyRank.ToJson() : "null"),
            };
            // The ten pieces keep declaration order, so war_state always comes first and my_rank
            // last.
            return "{" + string.Join(",", elements) + "}";
        }
        public CurrentWarMatchInfo LoadJson(JsonData json)
        {
            // Returns the result of Parse and does not change this instance.
            return Parse(json);
        }
    
        /// <summary>
        /// JSON文字列をパースメソッド
        /// </summary>
        public static CurrentWarMatchInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
    
        /// <summary>
        /// LitJsonオブジェクトをパースメソッド
        /// </summary>
        public static CurrentWarMatchInfo Parse(JsonData jsonData)
        {
            // The typed null tells Create which type to build; no existing object is passed.
            return jsonData.Create((CurrentWarMatchInfo)null);
        }
    
        /// <summary>
        /// JSON リストをパースする
        /// </summary>
        public static List<CurrentWarMatchInfo> ParseList(string json)
        {
            // Reads the text once and asks Create for a List of these objects.
            return JsonMapper.ToObject(json).Create((List<CurrentWarMatchInfo>)null);
        }
    }
}
