/*
 * Holds the get_war_unit_troop_status reply: per-unit sortie status and an optional enemy pressure
 * value. It parses the same way as the other responses here, through JsonMapper.ToObject and
 * JsonExtensions.Create, and ToString writes the two keys.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// get_war_unit_troop_statusのレスポンス情報
    /// </summary>
    public class GetWarUnitTroopStatusResponse : IJsonLoadable<GetWarUnitTroopStatusResponse>
    {
        /// <summary>
        /// 部隊の出撃状態情報
        /// </summary>
        public List<UnitTroopStatus> UnitTroopStatus { get; set; }

        /// <summary>
        /// 城の部隊圧力
        /// </summary>
        public int? EnemyCombatPower { get; set; }

        public override string ToString()
        {
            List<string> entries = new List<string>();
            // The list property shares its name with its element type, so this. marks the
            // property; a null list prints null.
            entries.Add("\"unit_troop_status\":" + (this.UnitTroopStatus != null ? "[" + string.Join(",", this.UnitTroopStatus.Select(i => i.ToJson()).ToArray()) + "]" : "null"));
            // An unset EnemyCombatPower prints null, so a caller can tell absent from 0.
            entries.Add("\"enemy_combat_power\":" + (EnemyCombatPower != null ? EnemyCombatPower.ToJson() : "null"));

            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        /// <summary>
        /// Returns the parsed object and leaves this instance unchanged.
        /// </summary>
        public GetWarUnitTroopStatusResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetWarUnitTroopStatusResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetWarUnitTroopStatusResponse Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (GetWarUnitTroopStatusResponse)null);
        }
    }
}
