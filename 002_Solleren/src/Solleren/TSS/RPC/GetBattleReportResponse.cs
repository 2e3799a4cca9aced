/*
 * Describes a finished battle for display: its title, the win flag, whether each side was an NPC
 * team, the cards on both sides, the results of properties and skills, and the per-turn record.
 * Parse reads it from JSON through LitJson, and ToString writes the nine fields back out as one
 * JSON object whose keys keep the order of the array.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class GetBattleReportResponse : IJsonLoadable<GetBattleReportResponse>
    {
        /// <summary>タイトル</summary>
        public string Title { get; set; }
        /// <summary>勝利フラグ</summary>
        public bool IsWin { get; set; }
        /// <summary>NPC自チーム設定フラグ</summary>
        public bool IsNpcAlly { get; set; }
        /// <summary>NPC敵チーム設定フラグ</summary>
        public bool IsNpcEnemy { get; set; }
        /// <summary>自チーム情報</summary>
        public List<BattleReportCardInfo> AllyCardInfo { get; set; }
        /// <summary>敵チーム情報</summary>
        public List<BattleReportCardInfo> EnemyCardInfo { get; set; }
        /// <summary>固有結果</summary>
        public List<BattleActionInfo> PropertyInfo { get; set; }
        /// <summary>戦技結果</summary>
        public List<BattleActionInfo> UsuallySkillInfo { get; set; }
        /// <summary>ターン情報</summary>
        public List<BattleTurnInfo> TurnInfo { get; set; }

        public override string ToString()
        {
            // Only PropertyInfo and UsuallySkillInfo are null-checked, and they become the literal
            // null when missing. The other three lists go straight into Select, and the title and
            // flags go straight to ToJson.
            string[] strList = {
                "\"title\":" + Title.ToJson(),
                "\"is_win\":" + IsWin.ToJson(),
                "\"is_npc_ally\":" + IsNpcAlly.ToJson(),
                "\"is_npc_enemy\":" + IsNpcEnemy.ToJson(),
                "\"ally_card_info\":[" + string.Join(",", AllyCardInfo.Select(i => i.ToJson()).ToArray()) + "]",
                "\"enemy_card_info\":[" + string.Join(",", EnemyCardInfo.Select(i => i.ToJson()).ToArray()) + "]",
                "\"property_info\":" + (PropertyInfo != null ? "[" + string.Join(",", PropertyInfo.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
                "\"usually_skill_info\":" + (UsuallySkillInfo != null ? "[" + string.Join(",", UsuallySkillInfo.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
                "\"turn_info\":[" + string.Join(",", TurnInfo.Select(i => i.ToJson()).ToArray()) + "]",
            };
            // Two ally cards and one enemy card, for example, give "ally_card_info":[a,b] and
            // "enemy_card_info":[c], with the rest following in the same object.
            return "{" + string.Join(",", strList) + "}";
        }

        public GetBattleReportResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetBattleReportResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static GetBattleReportResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetBattleReportResponse)null);
        }
    }
}
